/*
 * Wraps a System.Threading.Timer that raises the handler on a thread-pool thread after dueTime
 * milliseconds and then every period milliseconds, until Stop or Dispose releases it.
 */
using System;
using System.Threading;
using System.Security;
namespace App
{
[SuppressUnmanagedCodeSecurity()]
internal sealed class IntervalTimer : IDisposable
{
private TimerCallback callback;
private EventHandler handler;
internal DateTime StartedAt;
private Timer timer;
internal IntervalTimer(uint dueTime, uint period, EventHandler handler)
{
this.handler = handler;
callback = new TimerCallback(OnTimer);
timer = new Timer(callback, null, dueTime, period);
StartedAt = DateTime.Now;
}
private void OnTimer(object state)
{
if(handler != null)
{
handler(this, EventArgs.Empty);
}
}
void IDisposable.Dispose()
{
Stop();
}
internal void Stop()
{
if(timer != null)
{
timer.Dispose();
// Setting the field to null makes later Stop calls do nothing.
timer = null;
}
}
}
}
