/*
 * Gives managed callers one native screen driven through the TaWin32 entry points. During Connect
 * the host's data layer and plugin host are packed into a natively allocated wrapper, and that
 * wrapper goes with the parent window handle to TaWin32_Create. Afterwards the other calls act
 * only while the wrapper pointer is non-null, returning -1 or skipping otherwise.
 */
using System;
using System.Runtime.InteropServices;

namespace TaMixedModePlugin
{
	public class CTruckAlignerI : System.IDisposable
	{
		private unsafe CHomeBaseWrapper * m_HomeBaseWrapper;

		public CTruckAlignerI()
		{
		}
		
		private void IDispose()
		{}


		public unsafe int Connect( int hParentWnd, CALVENIA.HomeBase.Interfaces.IDataLayer gcIDataLayer, CALVENIA.HomeBase.Interfaces.IPluginHost gcIPlugin )
		{
			int iStatus = 0;
			// A held wrapper means this instance is already connected. In that case the else
			// branch returns -1 without touching native state.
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
					bConstructed = true;
				}
				finally
				{
					if ( !bConstructed )
					{
						NativeMethods.delete( (void *)pMemory );
					}
				}
				// This is reached only when construction did not throw. pHomeBaseWrapper is null
				// here when the allocation or construction yielded null; then no create call is
				// made and 0 comes back.
				m_HomeBaseWrapper = pHomeBaseWrapper;
				if ( m_HomeBaseWrapper != null )
				{
					iStatus = NativeMethods.TaWin32_Create( hParentWnd, (CHomeBaseWin32I *)pHomeBaseWrapper );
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
				return NativeMethods.TaWin32_ShowAxle( FrameNum, AxledNum );
			}
			return -1;
		} 
		
		public unsafe int SetOrderDetail( int OrderDetailId )
		{
			if ( m_HomeBaseWrapper != null )
			{
				return NativeMethods.TaWin32_SetOrderDetail( OrderDetailId );
			}
			return -1;
		} 
		
		public unsafe int SetLanguage( int LanguageId )
		{
			if ( m_HomeBaseWrapper != null )
			{
				return NativeMethods.TaWin32_SetLanguage( LanguageId );
			}
			return -1;
		} 
		
		public void Disconnect()
		{
			NativeMethods.TaWin32_Destroy();
		}
		
		public unsafe void Activate()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.TaWin32_Activate();
			}
		}
		
		public unsafe void Deactivate()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.TaWin32_Deactivate();
			}
		}

		/// <summary>
		/// Runs the same TaWin32_Deactivate call as Deactivate, under the same non-null check.
		/// </summary>
		public unsafe void DisconnectBluetooth()
		{
			if ( m_HomeBaseWrapper != null )
			{
				NativeMethods.TaWin32_Deactivate();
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
