// Stand-in for the analyzer's host program (Agilent.Sa.SystemBase): the main window with the
// application view and a row of front-panel keys, and the SCPI console on standard input.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Measurements;

namespace Agilent.Sa.SystemBase
{
	public class ApplicationMainBase
	{
		/// <summary>
		/// Runs the form; once it is shown, runs each line of standard input as SCPI and prints
		/// the answers. The form closes when input ends.
		/// </summary>
		public static void DoMain<TMain, TForm>(string[] args) where TForm : ApplicationFormBase, new()
		{
			TForm form = new TForm();
			form.Shown += delegate
			{
				Thread console = new Thread(() => RunConsole(form));
				console.IsBackground = true;
				console.Start();
			};
			System.Windows.Forms.Application.Run(form);
		}

		private static void RunConsole(ApplicationFormBase form)
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				string answer = (string)form.Invoke(new Func<string>(() => form.App.ScpiTree.Execute(line)));
				if (answer != null)
				{
					Console.Out.WriteLine(answer);
					Console.Out.Flush();
				}
			}
			form.BeginInvoke(new MethodInvoker(form.Close));
		}
	}

	/// <summary>The main window: the application view above the Meas, Mode Setup, Save and Recall keys.</summary>
	public class ApplicationFormBase : Form
	{
		protected ApplicationBase _theApp;
		protected ApplicationView _theAppView;
		private readonly SoftPanel m_savePanel = new SoftPanel("Save");

		public ApplicationFormBase()
		{
			ClientSize = new Size(1000, 560);
		}

		public ApplicationBase App { get { return _theApp; } }
		public ApplicationView AppView { get { return _theAppView; } }

		protected void Start<T>(string name) where T : ApplicationBase, new()
		{
			_theApp = new T();
			_theApp.Name = name;
			_theApp.Initialize();
			CreateView();
			_theAppView.Dock = DockStyle.Fill;
			Controls.Add(_theAppView);

			FlowLayoutPanel frontPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44 };
			AddFrontPanelKey(frontPanel, "Meas", _theAppView.ShowMeasurePanel);
			AddFrontPanelKey(frontPanel, "Mode Setup", _theAppView.ProcessModeSetup);
			AddFrontPanelKey(frontPanel, "Save", () => _theAppView.PanelBase.SetContext(m_savePanel));
			AppPanelProvider provider = _theAppView.PanelBase.AppPanelProvider;
			SoftPanel recallPanel = provider[typeof(RecallPanel)];
			AddFrontPanelKey(frontPanel, "Recall", () => _theAppView.PanelBase.SetContext(recallPanel));
			Controls.Add(frontPanel);

			SaveRecallService saveRecall = InstrumentServiceProvider.GetService<SaveRecallService>();
			AddBranchKey(m_savePanel, provider[typeof(ExportTracePanel)]);
			saveRecall.GetPanels(SaveRecallPanelType.Save, name).ForEach(p => AddBranchKey(m_savePanel, p));
			AddBranchKey(recallPanel, provider[typeof(ImportTracePanel)]);
			saveRecall.GetPanels(SaveRecallPanelType.Recall, name).ForEach(p => AddBranchKey(recallPanel, p));
		}

		protected virtual void CreateView() { }

		private static void AddFrontPanelKey(FlowLayoutPanel frontPanel, string text, Action action)
		{
			Button key = new Button { Text = text, Size = new Size(110, 34) };
			key.Click += delegate { action(); };
			frontPanel.Controls.Add(key);
		}

		private static void AddBranchKey(SoftPanel panel, SoftPanel branch)
		{
			if (branch != null)
			{
				panel.AddKey(branch.Text).BranchContext = branch;
			}
		}
	}
}
