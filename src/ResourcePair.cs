/*
 * Keeps two Resource values, fixed at construction, where the first must be unset and the second
 * must be set.
 */
namespace App
{
    internal sealed class ResourcePair
    {
        private readonly Resource first;
        private readonly Resource second;

        internal ResourcePair(Resource first, Resource second)
        {
            // The first argument is checked before the second, so when both are wrong the
            // exception reports the first one.
            if (first.IsSet)
            {
                throw new System.ArgumentException(ResourceStrings.GetKey(435497), ResourceStrings.GetKey(435540));
            }

            if (!second.IsSet)
            {
                throw new System.ArgumentException(ResourceStrings.GetKey(435571), ResourceStrings.GetKey(435616));
            }

            this.first = first;
            this.second = second;
        }
        /// <summary>
        /// Read-only, so both values keep the state the constructor checked.
        /// </summary>
        internal Resource First
        {
            get
            {
                return first;
            }
        }
        internal Resource Second
        {
            get
            {
                return second;
            }
        }

    }
}
