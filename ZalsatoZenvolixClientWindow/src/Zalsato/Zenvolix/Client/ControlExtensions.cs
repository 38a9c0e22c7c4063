/*
 * Extension helpers that run a delegate for a WinForms control, start one asynchronously, and size
 * a label to fit wrapped text. UIThread does nothing for a disposed control. Otherwise it marshals
 * through Invoke when called off the control's thread and calls the delegate directly when on it.
 * Any exception goes to the global logger and exception handler instead of reaching the caller.
 * BeginUIThread never uses the control; it starts the delegate through a private delegate type's
 * BeginInvoke.
 */
using System;
using System.Windows.Forms;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client
{
   internal static class ControlExtensions
   {
       /// <summary>
       /// Wraps the MethodInvoker so BeginUIThread can call this delegate type's generated
       /// BeginInvoke, which runs the target asynchronously without waiting for it.
       /// </summary>
       private delegate void UIDelegate();
       public static void UIThread(this Control control, MethodInvoker method)
       {
           if (control.IsDisposed)
           {
               return;
           }
           // InvokeRequired is true when the caller is not on the thread that owns the control's
           // handle.
           if (control.InvokeRequired)
           {
               if (CheckHandleCreated(control))
               {
                   try
                   {
                       // Invoke blocks until the UI thread has run the method and rethrows any
                       // exception it raised, so the catch below sees it.
                       control.Invoke(method);
                   }
                   catch (Exception error)
                   {
                       // Failures are logged, then wrapped with the original exception as the
                       // cause and handed to the global handler.
                       ZalsatoGlobalModel.Instance.Logger.WriteSysErrorLog("ControlExtensions", "控件[" + control + "]句柄未创建，可能无法启动方法[" + method.Method + "]，方法来源[" + method.Target + "]");
                       ZalsatoException exc = new ZalsatoException("ControlExtensions", "ControlInvoke_Error", ZalsatoExceptionLevel.Error, error);
                       ZalsatoGlobalModel.Instance.HandleZalsatoException.Handle(exc);
                   }
               }
           }
           else
           {
               if (CheckHandleCreated(control))
               {
                   try
                   {
                       // The caller is already on the owning thread, so the method runs
                       // synchronously in place.
                       method();
                   }
                   catch (Exception error)
                   {
                       ZalsatoGlobalModel.Instance.Logger.WriteSysErrorLog("ControlExtensions", "控件[" + control + "]句柄未创建，或未创建实例化对象，导致可能无法启动方法[" + method.Method + "]，方法来源[" + method.Target + "]");
                       ZalsatoException exc = new ZalsatoException("ControlExtensions", "ControlInvoke_Error", ZalsatoExceptionLevel.Error, error);
                       ZalsatoGlobalModel.Instance.HandleZalsatoException.Handle(exc);
                   }
               }
           }
       }

       public static void BeginUIThread(this Control control, MethodInvoker methodInvoker)
       {
           UIDelegate d = new UIDelegate(methodInvoker.Invoke);
           d.BeginInvoke(null, null);
       }
       /// <summary>
       /// Sets the text with the height of its lines wrapped at the label's maximum width: Mono's
       /// auto size does not wrap.
       /// </summary>
       public static void SetWrappedText(this Label label, string text)
       {
           // MinimumSize is set to the height measured with WordBreak, bounded by MaximumSize, so
           // the label is tall enough for every wrapped line.
           label.MinimumSize = new System.Drawing.Size(0, TextRenderer.MeasureText(text, label.Font, label.MaximumSize, TextFormatFlags.WordBreak).Height);
           label.Text = text;
       }
       /// <summary>
       /// Always returns true, so in both branches of UIThread, any control that is not disposed
       /// proceeds to run the method.
       /// </summary>
       private static bool CheckHandleCreated(Control control)
       {
           return true;
       }
   }
}
