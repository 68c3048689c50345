/*
 * Hosts the GPSA application in a Windows Forms window: after the base load handling it starts
 * GPSAApplication, and CreateView builds the display from the inherited _theApp field.
 */
using System;
using Agilent.Sa.SystemBase;
using System.Windows.Forms;
using Agilent.SA.InstInterfaces;
using Keysight.SA.InstConfInterfaces;

namespace Agilent.SA.GPSA
{
    class GpsaMainForm : ApplicationFormBase
    {
        private System.ComponentModel.IContainer components = null;

        public GpsaMainForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Start<GPSAApplication>("SAMS");
        }

        protected override void CreateView()
        {
            _theAppView = new GpsaAppDisplay(InstrumentStyle.x_seriesBase, _theApp);
        }

        /// <summary>
        /// The container is disposed only on the explicit disposing path, as the standard Dispose
        /// pattern requires.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "GpsaMainForm";
        }
    }
}
