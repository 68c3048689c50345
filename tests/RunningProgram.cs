using System;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.GPSA;
using Xunit;

// one window at a time: the tests drive WinForms
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gpsa.Tests
{
	/// <summary>
	/// The program's main form, loaded as the program loads it, with its keys and SCPI console.
	/// </summary>
	internal sealed class RunningProgram : IDisposable
	{
		public RunningProgram()
		{
			Form = new GpsaMainForm();
			Form.Show();
			// Show queues messages that only run when the loop is pumped, so the form must be
			// pumped before a test touches it.
			Pump();
		}

		public GpsaMainForm Form { get; private set; }
		public GPSAApplication App { get { return (GPSAApplication)Form.App; } }
		public GpsaAppDisplay View { get { return (GpsaAppDisplay)Form.AppView; } }
		public SoftPanel Panel { get { return View.PanelBase.CurrentPanel; } }

		public string Scpi(string line)
		{
			// This runs the command on the test thread, then pumps so that view and panel changes
			// caused by the command have taken effect before the caller checks them.
			string answer = App.ScpiTree.Execute(line);
			Pump();
			return answer;
		}

		public T Get<T>(string key) where T : class
		{
			return App.DataDictionary.SafeGet<T>(key);
		}

		/// <summary>Presses a front-panel key or a softkey of the menu shown.</summary>
		public void Press(string text)
		{
			Button key = Find(Form, text);
			Assert.True(key != null, "no key " + text);
			key.PerformClick();
			Pump();
		}

		/// <summary>
		/// The search is depth-first in Controls order and returns the first match. A Button that
		/// matches is returned without searching its own children.
		/// </summary>
		public static Button Find(Control root, string text)
		{
			foreach (Control child in root.Controls)
			{
				Button found = child is Button && child.Text == text ? (Button)child : Find(child, text);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private static void Pump()
		{
			System.Windows.Forms.Application.DoEvents();
		}

		public void Dispose()
		{
			Form.Dispose();
		}
	}
}
