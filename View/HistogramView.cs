/*
 * Panel that draws a bar histogram of rates read from a presenter. The constructor stores the
 * presenter, sets layout and applies the theme background. Synchronize can be called from a worker
 * thread: it hands DataUpdate to the UI thread, which clears the panel and calls OnPaint directly.
 * OnPaint reads the window size, circular Index and rates from the presenter and scales each rate
 * to pixels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{
    public class HistogramView : Panel, IHistogramView
    {
        IHistogramPresenter myPresenter;

        Pen outlinePen = new Pen(Color.Black, 2);
        Pen midlinePen = new Pen(Color.Green, 1);
        Pen averPen = new Pen(Color.Blue, 2);
        Brush dataBrush = new SolidBrush(Color.Red);

        public HistogramView(IHistogramPresenter presenter)
        {
            myPresenter = presenter;

            this.SuspendLayout();

            this.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
            this.MaximumSize = new System.Drawing.Size(800, 800);
            this.Location = new System.Drawing.Point(10, 10);
            this.Name = "HistogramView";
            this.Dock = DockStyle.Fill;

            LoadTheme();

            this.ResumeLayout(false);
        }

        public void Start()
        {
            this.Show();
        }

        public void Stop()
        {
            // nothing to clean
        }

        public void Synchronize()
        {
            // Invoke blocks until DataUpdate has run on the thread that owns the control's handle.
            this.Invoke(new SetFunction(DataUpdate));
        }

        private void LoadTheme()
        {
            LoadThemeColors();
        }

        private void LoadThemeColors()
        {
            // The background is replaced only when the theme colour differs from ColorNull;
            // otherwise the Control colour set in the constructor stays.
            if (myPresenter.PresenterCore.Theme.ColorAllViewBackground != myPresenter.PresenterCore.Theme.ColorNull)
            {
                this.BackgroundImage = null;
                this.BackColor = myPresenter.PresenterCore.Theme.ColorAllViewBackground;
            }
        }

        private void DataUpdate()
        {
            Rectangle rect = new Rectangle(this.Location.X, this.Location.Y, this.Size.Width, this.Size.Height);
            Graphics myGraphics1 = this.CreateGraphics();
            PaintEventArgs pEventArgs1 = new PaintEventArgs(myGraphics1, rect);
            myGraphics1.Clear(this.BackColor);
            // InvokePaint runs OnPaint at once with this Graphics instead of waiting for a paint
            // message.
            this.InvokePaint(this, pEventArgs1);
            myGraphics1.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int lW = this.Width;
            // Whole pixels per bar, e.g. width 400 with 60 samples gives 6, so lW becomes 360
            // below and the outline ends at the last bar, not the panel edge.
            int HPeriodPix = (int)((float)lW / myPresenter.NumberOfSamplesInWindow);
            // Bars use 80% of the height, starting 10% from the top.
            int vMaxPix = (this.Height * 4 / 5);
            int vOffsetPix = this.Height / 10;
            Graphics graph1 = e.Graphics;

            lW = (int)(myPresenter.NumberOfSamplesInWindow * HPeriodPix);

            Point p0 = new Point(0, (this.Height / 2));
            Point p1 = new Point(lW, (this.Height / 2));

            graph1 = e.Graphics;

            // data conversion into pixels
            float pixPerRateUnit = 0;
            float roundingCorrection = 0;

            if (myPresenter.MaxRate > 0)
            {
                // When MaxRate is 0 the scale stays 0 and every bar has zero height.
                pixPerRateUnit = (float)vMaxPix / (float)myPresenter.MaxRate;
            }
            if (myPresenter.RoundedMaxRateKbps > 0)
            {
                // this is the rounding correction. Example: Max value is 183
                // but the scaling is defined to 200. Then 183 gets adjusted
                // to 200.
                roundingCorrection = (float)myPresenter.MaxRateKbps / (float)myPresenter.RoundedMaxRateKbps;
            }
            // If MaxRate and MaxRateKbps are both 183 and the rounded value is 200, with vMaxPix
            // 160: 160/183 × 0.915 = 0.8 px per unit, so the maximum draws 146 px.
            pixPerRateUnit *= roundingCorrection;

            uint lSampleIndex;
            int lVal;
            for (int i = 1; i <= myPresenter.NumberOfSamplesInWindow; i++)
            {
                // Walks one past Index and wraps once, so Index must lie in 0..N-1. With N 60 and
                // Index 10: i=1 reads 11, i=50 reads 0, and i=60 reads 10 at the right edge.
                lSampleIndex = (uint)(myPresenter.Index + i);
                if (lSampleIndex > (myPresenter.NumberOfSamplesInWindow - 1))
                {
                    lSampleIndex = (uint)(lSampleIndex - myPresenter.NumberOfSamplesInWindow);
                }
                lVal = (int)((float)myPresenter.GetRateAtIndex(lSampleIndex) * pixPerRateUnit);
                // Bar tops sit at vOffsetPix + vMaxPix − lVal, so bars rise from the baseline at
                // 90% height.
                graph1.FillRectangle(dataBrush, (i - 1) * HPeriodPix, vMaxPix - lVal + (int)vOffsetPix, HPeriodPix - 1/*1px border*/, lVal);
            }

            graph1.DrawRectangle(outlinePen, 0, (int)vOffsetPix, lW, vMaxPix + 0x1 /*1pxborder*/);

            // Horizontal guide at half height across the drawn width.
            graph1.DrawLine(midlinePen, p0, p1);
        }
    }
}
