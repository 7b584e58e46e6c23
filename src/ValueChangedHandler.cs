/*
 * Defines the callback signature for handlers that receive a sender and PathAvailabilityEventArgs.
 */
namespace App {
    public delegate void ValueChangedHandler(object sender, PathAvailabilityEventArgs e);
}
