/*
 * Drives one native TA180 screen from managed code. Connect builds a native home-base wrapper from
 * the host's data layer and plugin host, stores it, and passes it with the parent window handle to
 * the native create call, whose result it returns. Every later call except Disconnect checks that
 * stored pointer and forwards its arguments to the matching Ta180Win32 entry, returning -1 or
 * doing nothing while the pointer is null. Once the pointer is set, further Connect calls return
 * -1.
 */
using System;
using System.Runtime.InteropServices;

namespace TaMixedModePlugin
{
	public class CTA180I : System.IDisposable
	{
		private unsafe CHomeBaseWrapper * m_HomeBaseWrapper;

		public CTA180I()
		{
		}

		private void IDispose()
		{}

		public unsafe int Connect( int hParentWnd, CALVENIA.HomeBase.Interfaces.IDataLayer gcIDataLayer, CALVENIA.HomeBase.Interfaces.IPluginHost gcIPlugin )
		{
			int iStatus = 0;
			if ( m_HomeBaseWrapper == null )
			{
				CHomeBaseWrapper * pMemory = (CHomeBaseWrapper *)NativeMethods.@new( 20u );
				CHomeBaseWrapper * pHomeBaseWrapper = null;
				bool bConstructed = false;
				try
				{
					if ( pMemory != null )
					{
						pHomeBaseWrapper = NativeMethods.ConstructHomeBaseWrapper( pMemory, gcIDataLayer, gcIPlugin );
					}
					// This is set only after the in-place construction returns. If construction
					// throws, the finally block sees false and frees the 20-byte block, so a
					// failed allocation is not kept.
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
					iStatus = NativeMethods.Ta180Win32_Create( hParentWnd, (CHomeBaseWin32I *)pHomeBaseWrapper );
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
				return NativeMethods.Ta180Win32_ShowAxle( FrameNum, AxledNum );
			}
			return -1;
		} 
		
		public unsafe int SetOrderDetail( int OrderDetailId )
		{
			if ( m_HomeBaseWrapper != null )
			{
				return NativeMethods.Ta180Win32_SetOrderDetail( OrderDetailId );
			}
			return -1;
		} 
		
		public unsafe int SetLanguage( int LanguageId )
		{
			if ( m_HomeBaseWrapper != null )
			{
				return NativeMethods.Ta180Win32_SetLanguage( LanguageId );
			}
			return -1;
		} 
		
		public void Disconnect()
		{
			NativeMethods.Ta180Win32_Destroy();
		}
		
		public unsafe void Activate()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.Ta180Win32_Activate();
			}
		}
		
		public unsafe void Deactivate()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.Ta180Win32_Deactivate();
			}
		}

		public unsafe void DisconnectBluetooth()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.Ta180Win32_Deactivate();
			}
		}

		/// <summary>
		/// With disposing true this runs the empty IDispose. Disposal therefore makes no native
		/// call and leaves the wrapper pointer set.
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
