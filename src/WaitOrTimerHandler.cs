/*
 * Declares a callback type taking a raw parameter pointer and an integer flag.
 */
namespace App {
    internal delegate void WaitOrTimerHandler(System.IntPtr lpParameter, int TimerOrWaitFired);
}
