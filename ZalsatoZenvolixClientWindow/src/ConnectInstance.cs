/*
 * Holds one connection form for the process, created in the static constructor, and shows or hides
 * it through static calls. HasShown decides whether Show displays the form or only restores it
 * from minimized; Hide clears that flag. The state overload stores its state and passes it to the
 * form first.
 */
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window
{
	public class ConnectInstance
	{
		public static bool HasShown;

		private static MM_ConnectForm Instance;

		private static MobileConnState _mobileConnState;

		public static MobileConnState MobileConnState
		{
			get
			{
				return ConnectInstance._mobileConnState;
			}
			set
			{
				ConnectInstance._mobileConnState = value;
			}
		}

		public static MM_ConnectForm GetInstance()
		{
			return ConnectInstance.Instance;
		}

		/// <summary>
		/// Runs before first use of the class, so Instance exists for every member.
		/// </summary>
		static ConnectInstance()
		{
			ConnectInstance.HasShown = false;
			ConnectInstance._mobileConnState = MobileConnState.NONE;
			ConnectInstance.Instance = new MM_ConnectForm();
		}

		public static void Show()
		{
			// Already shown: skip the form's Show and only restore a minimized window.
			if (ConnectInstance.HasShown)
			{
				if (ConnectInstance.Instance.WindowState == FormWindowState.Minimized)
				{
					ConnectInstance.Instance.WindowState = FormWindowState.Normal;
				}
			}
			else
			{
				ConnectInstance.Instance.Show();
				if (ConnectInstance.Instance.WindowState == FormWindowState.Minimized)
				{
					ConnectInstance.Instance.WindowState = FormWindowState.Normal;
				}
				ConnectInstance.HasShown = true;
				// Logs the state the form reports, not the stored field.
				ZalsatoGlobalModel.Instance.Logger.WriteDebugLog("ConnectInstance_Show_State:" + ConnectInstance.Instance.GetMobileConnState());
			}
		}

		public static void Show(MobileConnState state)
		{
			// Applied on every call, so an already open form updates in place.
			ConnectInstance.MobileConnState = state;
			ConnectInstance.Instance.SetState(state);
			if (ConnectInstance.HasShown)
			{
				if (ConnectInstance.Instance.WindowState == FormWindowState.Minimized)
				{
					ConnectInstance.Instance.WindowState = FormWindowState.Normal;
				}
			}
			else
			{
				ConnectInstance.Instance.Show();
				if (ConnectInstance.Instance.WindowState == FormWindowState.Minimized)
				{
					ConnectInstance.Instance.WindowState = FormWindowState.Normal;
				}
				ConnectInstance.HasShown = true;
				ZalsatoGlobalModel.Instance.Logger.WriteDebugLog("ConnectInstance_Show_State:" + state);
			}
		}

		public static void Hide()
		{
			// Clearing the flag makes the next Show call the form's Show again.
			ConnectInstance.HasShown = false;
			ConnectInstance.Instance.Hide();
		}
	}
}
