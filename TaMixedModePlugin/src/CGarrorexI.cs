/*
 * Connect wraps the host's data layer and plugin host in a natively constructed home-base wrapper
 * and hands it, with the parent window handle, to GarrorexWin32_Create, returning that call's
 * status. Later calls reach the native screen through GarrorexWin32 entry points without passing
 * the wrapper again, so the stored pointer only decides whether they run. No method resets that
 * pointer, so a connected instance answers any further Connect call with -1.
 */
using System;
using System.Runtime.InteropServices;

namespace TaMixedModePlugin
{
	/// <summary>
	/// Hosts one native Garrorex screen. A non-null wrapper pointer marks the connected state that
	/// gates all calls except Disconnect.
	/// </summary>
	public class CGarrorexI : System.IDisposable
	{
		private unsafe CHomeBaseWrapper * m_HomeBaseWrapper;

		public CGarrorexI()
		{
		}


		private void IDispose()
		{}


		public unsafe int Connect( int hParentWnd, CALVENIA.HomeBase.Interfaces.IDataLayer gcIDataLayer, CALVENIA.HomeBase.Interfaces.IPluginHost gcIPlugin )
		{
			int iStatus = 0;
			if ( m_HomeBaseWrapper == null )
			{
				// Twenty bytes are allocated raw and the wrapper is constructed in place. If
				// construction throws, bConstructed stays false, and the finally block frees the
				// block before the exception propagates.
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
				// When the allocation yields null, no wrapper is built and this branch is skipped.
				// Connect then returns 0 and the instance stays unconnected.
				if ( m_HomeBaseWrapper != null )
				{
					iStatus = NativeMethods.GarrorexWin32_Create( hParentWnd, (CHomeBaseWin32I *)pHomeBaseWrapper );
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
				return NativeMethods.GarrorexWin32_ShowAxle( FrameNum, AxledNum );
			}
			return -1;
		} 
		
		public unsafe int SetOrderDetail( int OrderDetailId )
		{
			if ( m_HomeBaseWrapper != null )
			{
				return NativeMethods.GarrorexWin32_SetOrderDetail( OrderDetailId );
			}
			return -1;
		} 
		
		public unsafe int SetLanguage( int LanguageId )
		{
			if ( m_HomeBaseWrapper != null )
			{
				return NativeMethods.GarrorexWin32_SetLanguage( LanguageId );
			}
			return -1;
		} 
		
		public void Disconnect()
		{
			NativeMethods.GarrorexWin32_Destroy();
		}
		
		public unsafe void Activate()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.GarrorexWin32_Activate();
			}
		}
		
		public unsafe void Deactivate()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.GarrorexWin32_Deactivate();
			}
		}

		public unsafe void DisconnectBluetooth()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.GarrorexWin32_Deactivate();
			}
		}

		/// <summary>
		/// With disposing true this only runs the empty IDispose. It makes no native call and
		/// leaves the wrapper pointer set.
		/// </summary>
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
