/*
 * Defines the callback shape for change notifications, passing the raising object and a
 * WatcherBinding.
 */
namespace App
{
    /// <summary>
    /// Any method or lambda with this parameter list can be attached.
    /// </summary>
    public delegate void ChangeEventHandler(object sender, WatcherBinding e);
}
