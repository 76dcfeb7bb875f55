using System;

namespace TaMixedModePlugin
{
	/// <summary>
	/// Static entry points through which the host creates and disposes one instance of each aligner
	/// class. Each field holds the instance most recently made by its initialize method.
	/// </summary>
	public class TaMixedModeWrapper
	{
		/// <summary>
		/// Objects which allows the truck aligner interface to be accessed
		/// from C# code.
		/// </summary>
		private static TaMixedModePlugin.CTruckAlignerI m_CTruckAlignerI;
		private static TaMixedModePlugin.CitrackI m_CitrackI;
		private static TaMixedModePlugin.CTA180I m_CTA180I;
		private static TaMixedModePlugin.CGarrorexI m_CGarrorexI;

		/// <summary>
		/// Public function to initialize truck aligner interface for
		/// mixed mode code.
		/// </summary>
		public static TaMixedModePlugin.CTruckAlignerI TA2initialize()
		{
			try
			{
				// Each initialize call replaces any previous instance without disposing it.
				m_CTruckAlignerI = new TaMixedModePlugin.CTruckAlignerI();
			}
			catch(Exception e)
			{
				// Construction failures are logged to the console and reported to the caller as
				// null.
				System.Console.WriteLine(e);
				return null;
			}
			return m_CTruckAlignerI;
		}

		/// <summary>
		/// Public function to terminate truck aligner interface for
		/// mixed mode code.
		/// </summary>
		public static TaMixedModePlugin.CTruckAlignerI TA2terminate()
		{
			try 
			{ 
				if (m_CTruckAlignerI != null)
				{
					// The field is not cleared after Dispose, so a later terminate disposes the
					// same instance again.
					TaMixedModePlugin.CTruckAlignerI temp = m_CTruckAlignerI;
					if (temp != null) temp.Dispose();
				}
			}
			catch(Exception e) 
			{
				System.Console.WriteLine(e);
				return null;
			}
			// Returns null on both success and failure, so the result carries no status.
			return null;
		}

		/// <summary>
		/// Public function to initialize truck aligner interface for
		/// mixed mode code.
		/// </summary>
		public static TaMixedModePlugin.CTA180I TA180initialize()
		{
			try
			{
				// Each call overwrites the previous instance without disposing it.
				m_CTA180I = new TaMixedModePlugin.CTA180I();
			}
			catch(Exception e)
			{
				System.Console.WriteLine(e);
				return null;
			}
			return m_CTA180I;
		}

		/// <summary>
		/// Public function to terminate truck aligner interface for
		/// mixed mode code.
		/// </summary>
		public static TaMixedModePlugin.CTA180I TA180terminate()
		{
			try 
			{ 
				if (m_CTA180I != null)
				{
					// The field keeps its reference after disposal.
					TaMixedModePlugin.CTA180I temp = m_CTA180I;
					if (temp != null) temp.Dispose();
				}
			}
			catch(Exception e) 
			{
				System.Console.WriteLine(e);
				return null;
			}
			return null;
		}

		/// <summary>
		/// Public function to initialize truck itrack interface for
		/// mixed mode code.
		/// </summary>
		public static TaMixedModePlugin.CitrackI Itrackinitialize()
		{
			try
			{
				// A new call replaces the stored instance without disposing the old one.
				m_CitrackI = new TaMixedModePlugin.CitrackI();
			}
			catch(Exception e)
			{
				System.Console.WriteLine(e);
				return null;
			}
			return m_CitrackI;
		}

		/// <summary>
		/// Public function to terminate truck itrack interface for
		/// mixed mode code.
		/// </summary>
		public static TaMixedModePlugin.CitrackI Itrackterminate()
		{
			try 
			{ 
				if (m_CitrackI != null)
				{
					TaMixedModePlugin.CitrackI temp = m_CitrackI;
					if (temp != null) temp.Dispose();
				}
			}
			catch(Exception e) 
			{
				// Exceptions from Dispose are logged and never rethrown.
				System.Console.WriteLine(e);
				return null;
			}
			return null;
		}

		/// <summary>
		/// Public function to initialize truck aligner interface for
		/// mixed mode code.
		/// </summary>
		public static TaMixedModePlugin.CGarrorexI Patriainitialize()
		{
			try
			{
				// Garrorex entry points manage the Garrorex class. A repeated call overwrites the
				// stored instance without disposing it.
				m_CGarrorexI = new TaMixedModePlugin.CGarrorexI();
			}
			catch(Exception e)
			{
				System.Console.WriteLine(e);
				return null;
			}
			return m_CGarrorexI;
		}

		/// <summary>
		/// Public function to terminate truck aligner interface for
		/// mixed mode code.
		/// </summary>
		public static TaMixedModePlugin.CGarrorexI Patriaterminate()
		{
			try 
			{ 
				if (m_CGarrorexI != null)
				{
					// The reference stays set after Dispose, so calling terminate twice disposes
					// it twice.
					TaMixedModePlugin.CGarrorexI temp = m_CGarrorexI;
					if (temp != null) temp.Dispose();
				}
			}
			catch(Exception e) 
			{
				System.Console.WriteLine(e);
				return null;
			}
			return null;
		}
	}
}
