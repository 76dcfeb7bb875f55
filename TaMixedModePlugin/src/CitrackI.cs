/*
 * Gives the plugin host one native itrack screen. Connect turns the host's data layer and plugin
 * host into a native wrapper and hands it, with the parent window handle, to itrackWin32_Create.
 * From then on the wrapper pointer acts as the connected flag, and forwarded calls return -1 or do
 * nothing while it is null. Disconnect is the one call that reaches native code without that
 * check.
 */
using System;
using System.Runtime.InteropServices;

namespace TaMixedModePlugin
{
	public class CitrackI : System.IDisposable
	{
		private unsafe CHomeBaseWrapper * m_HomeBaseWrapper;

		public CitrackI()
		{
		}



		private void IDispose()
		{}


		public unsafe int Connect( int hParentWnd, CALVENIA.HomeBase.Interfaces.IDataLayer gcIDataLayer, CALVENIA.HomeBase.Interfaces.IPluginHost gcIPlugin )
		{
			int iStatus = 0;
			if ( m_HomeBaseWrapper == null )
			{
				// The wrapper is built in 20 bytes of raw native memory. A throw from
				// ConstructHomeBaseWrapper leaves bConstructed false, so the finally block deletes
				// the block and the exception continues to the caller.
				CHomeBaseWrapper * pMemory = (CHomeBaseWrapper *)NativeMethods.@new( 20u );
				CHomeBaseWrapper * pHomeBaseWrapper = null;
				bool bConstructed = false;
				try
				{
					if ( pMemory != null )
					{
						pHomeBaseWrapper = NativeMethods.ConstructHomeBaseWrapper( pMemory, gcIDataLayer, gcIPlugin );
					}
					bConstructed = true;
				}
				finally
				{
					if ( !bConstructed )
					{
						NativeMethods.delete( (void *)pMemory );
					}
				}
				m_HomeBaseWrapper = pHomeBaseWrapper;
				if ( m_HomeBaseWrapper != null )
				{
					iStatus = NativeMethods.itrackWin32_Create( hParentWnd, (CHomeBaseWin32I *)pHomeBaseWrapper );
				}
			}
			else
			{
				iStatus = -1;
			}
			return iStatus;
		}
		
		public unsafe int ShowAxle( int FrameNum, int AxledNum )
		{
			if ( m_HomeBaseWrapper != null )
			{
				return NativeMethods.itrackWin32_ShowAxle( FrameNum, AxledNum );
			}
			return -1;
		} 
		
		public unsafe int SetOrderDetail( int OrderDetailId )
		{
			if ( m_HomeBaseWrapper != null )
			{
				return NativeMethods.itrackWin32_SetOrderDetail( OrderDetailId );
			}
			return -1;
		} 
		
		public unsafe int SetLanguage( int LanguageId )
		{
			if ( m_HomeBaseWrapper != null )
			{
				return NativeMethods.itrackWin32_SetLanguage( LanguageId );
			}
			return -1;
		} 
		
		/// <summary>
		/// Destroys the native screen but keeps m_HomeBaseWrapper. The gated calls therefore still
		/// pass their check afterwards, and Connect keeps returning -1.
		/// </summary>
		public void Disconnect()
		{
			NativeMethods.itrackWin32_Destroy();
		}
		
		public unsafe void Activate()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.itrackWin32_Activate();
			}
		}
		
		public unsafe void Deactivate()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.itrackWin32_Deactivate();
			}
		}

		public unsafe void DisconnectBluetooth()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.itrackWin32_Deactivate();
			}
		}

		protected virtual void Dispose([MarshalAs( UnmanagedType.U1 )] bool disposing)
		{
			if ( disposing )
			{
				IDispose();
			}
		}


		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	} 
} 
