/*
 * Turns Windows session-end, close and power broadcasts into callbacks on a hidden window whose
 * owner assigns the delegates. WndProc handles four messages and passes the rest to NativeWindow.
 * Each callback is wrapped so that an exception is logged or swallowed instead of escaping the
 * message loop. The suspended flag pairs suspend and resume broadcasts. ScheduleDeferredResume
 * runs OnDeferredResume 50 ms later through a one-shot timer. The handle exists from construction
 * until Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Flyout;
using Resources;

namespace App.Settings;

/// <summary>
/// 隱藏視窗 — 接收 Windows 系統的關機 / 重新啟動 / 登出訊息
/// </summary>
internal sealed class SessionEventWindow : NativeWindow, IDisposable
{
    private const int WmClose = 0x0010;
    private const int WmQueryEndSession = 0x0011;
    private const int WmEndSession = 0x0016;
    private const int WmPowerBroadcast = 0x0218;
    private const int PbtApmSuspend = 0x0004;
    private const int PbtApmResumeSuspend = 0x0007;
    private const int PbtApmResumeAutomatic = 0x0012;
    private const long ResultTrue = 1;

    [DllImport("user32.dll", EntryPoint = "ShutdownBlockReasonCreate", CharSet = CharSet.Unicode)]
    private static extern bool ShutdownBlockReasonCreate(IntPtr hWnd, string reason);

    [DllImport("user32.dll", EntryPoint = "ShutdownBlockReasonDestroy")]
    private static extern bool ShutdownBlockReasonDestroy(IntPtr hWnd);

    /// <summary>WM_QUERYENDSESSION 攔截 → 回傳要顯示的關機原因</summary>
    public Func<string>? ShutdownReasonProvider;

    /// <summary>WM_ENDSESSION 確認關機</summary>
    public Action? OnSessionEnding;

    /// <summary>延後 50ms 於訊息迴圈觸發</summary>
    public Action? OnDeferredResume;

    /// <summary>WM_POWERBROADCAST Suspend</summary>
    public Action? OnSuspend;

    /// <summary>WM_POWERBROADCAST Resume</summary>
    public Action? OnResume;

    /// <summary>
    /// True between a handled suspend and the first resume that follows it, so each suspend/resume
    /// pair raises OnSuspend and OnResume once.
    /// </summary>
    private bool suspended;

    public SessionEventWindow()
    {
        // Creating the handle here lets the window receive broadcasts at once. ExStyle 0x80 is
        // WS_EX_TOOLWINDOW.
        CreateHandle(new CreateParams
        {
            Caption = LazyStringTable.Iz(),
            ExStyle = 0x00000080
        });
    }

    protected override void WndProc(ref Message m)
    {
        switch (m.Msg)
        {
            case WmQueryEndSession:
                string? reason = null;
                // If the provider throws or returns null, no block reason is registered.
                try { reason = ShutdownReasonProvider?.Invoke(); } catch { }
                if (reason != null) ShutdownBlockReasonCreate(Handle, reason);
                // Shutdown is never vetoed. The reason is only shown to the user while the session
                // ends.
                m.Result = (IntPtr)ResultTrue; // TRUE = 允許
                break;

            case WmEndSession:
                var ending = m.WParam != IntPtr.Zero;
                if (ending) // TRUE = 確認關機
                {
                    Logger.LogInfo(LazyStringTable.iA() + ((long)m.LParam & 0xFFFFFFFF).ToString(LazyStringTable.ia()) + LazyStringTable.iB());
                    try { OnSessionEnding?.Invoke(); } catch (Exception ex) { Logger.LogException(LazyStringTable.ib(), ex); }
                }
                // This runs whether the session ends or the end was cancelled, so a reason set
                // during the query is always cleared.
                ShutdownBlockReasonDestroy(Handle); // 清除關機原因
                m.Result = IntPtr.Zero;
                // ENDSESSION_CLOSEAPP 時延後觸發
                if (ending && (m.LParam.ToInt64() & ResultTrue) != 0)
                {
                    ScheduleDeferredResume();
                }
                break;

            // The message is not passed to the base handler, so the window survives WM_CLOSE.
            case WmClose: // WM_CLOSE
                Logger.LogInfo(LazyStringTable.iC());
                ScheduleDeferredResume();
                m.Result = IntPtr.Zero;
                break;

            case WmPowerBroadcast: // WM_POWERBROADCAST
            {
                var eventType = m.WParam.ToInt32();
                // For example, suspend, suspend, resume-suspend, resume-automatic raises OnSuspend
                // once and OnResume once. The repeat of each kind is ignored by the flag.
                if (eventType == PbtApmSuspend && !suspended) // PBT_APMSUSPEND
                {
                    suspended = true;
                    Logger.LogInfo(LazyStringTable.ic());
                    try { OnSuspend?.Invoke(); } catch (Exception ex) { Logger.LogException(LazyStringTable.iD(), ex); }
                }
                else if ((eventType == PbtApmResumeSuspend || eventType == PbtApmResumeAutomatic) && suspended) // PBT_APMRESUMESUSPEND / PBT_APMRESUMEAUTOMATIC
                {
                    suspended = false;
                    Logger.LogInfo(LazyStringTable.id());
                    try { OnResume?.Invoke(); } catch (Exception ex) { Logger.LogException(LazyStringTable.iE(), ex); }
                }
                // Other power events also return TRUE without reaching the base handler.
                m.Result = (IntPtr)ResultTrue; // TRUE = handled
                break;
            }

            default:
                base.WndProc(ref m);
                break;
        }
    }

    /// <summary>
    /// 透過 Timer 在訊息迴圈上延後觸發 OnDeferredResume
    /// </summary>
    private void ScheduleDeferredResume()
    {
        // A WinForms Timer ticks on the message loop. Each call gets its own timer, so two calls
        // cause two invocations.
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, _) =>
        {
            // Stopping and disposing on the first tick makes the timer fire only once.
            timer.Stop();
            timer.Dispose();
            try { OnDeferredResume?.Invoke(); } catch (Exception ex) { Logger.LogException(LazyStringTable.wf(), ex); }
        };
        timer.Start();
    }

    /// <summary>
    /// Timers that are already scheduled are not stopped here.
    /// </summary>
    public void Dispose() => DestroyHandle();
}
