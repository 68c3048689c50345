using System;
using Agilent.Sa.SystemBase;

namespace Agilent.SA.GPSA
{
	/// <summary>
	/// Main class of the SA application
	/// </summary>
	class GpsaMain : ApplicationMainBase
	{
		/// <summary>
		/// Windows Forms requires a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			ApplicationMainBase.DoMain<GpsaMain, GpsaMainForm>(args);
		}
	}

}
