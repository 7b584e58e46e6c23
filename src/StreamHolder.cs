/*
 * Keeps one stream in a static field; it stays null until assigned.
 */
namespace App {
    internal sealed class StreamHolder {
        internal static System.IO.Stream DataStream;
    }
}
