using System.Runtime.CompilerServices;

namespace App
{
    /// <summary>A single value in a box (LoadContext3.CreateItem).</summary>
    internal sealed class ValueBox<T> : StrongBox<T>
    {
        public ValueBox(T value) : base(value)
        {
        }
    }
}
