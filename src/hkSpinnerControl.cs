/*
 * Lets the user change a numeric box's value by dragging left or right on its text box with the
 * left button held. A press records the start x and value; once the pointer has moved more than
 * Slop pixels, each move sets Value from the start value plus a scaled offset, rounded and clamped
 * to Minimum and Maximum. The release raises ValueChanged once more. Every value change repaints,
 * and with ShowGraph on, a 3-pixel bar along the bottom shows where Value lies between CurrentMin
 * and CurrentMax.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// Numeric box whose value can also be dragged with the left mouse button
    /// </summary>
    public class hkSpinnerControl : NumericUpDown
    {
        /// <summary>
        /// CurrentMin and CurrentMax span the graph bar and, when SensitivityIsRelativeToRange is
        /// set, the drag scale; Init resets them to DefaultMin and DefaultMax.
        /// </summary>
        public decimal CurrentMin { get; set; }
        public decimal CurrentMax { get; set; }
        public decimal DefaultMin { get; set; }
        public decimal DefaultMax { get; set; }
        /// <summary>
        /// Divides the drag offset, so a drag with Sensitivity zero throws DivideByZeroException.
        /// </summary>
        public decimal Sensitivity { get; set; }
        public bool SensitivityIsRelativeToRange { get; set; }
        public bool ShowGraph { get; set; }
        public int Slop { get; set; }

        private int m_downX;
        private decimal m_downValue;
        private bool m_dragging;

        public hkSpinnerControl()
        {
            // The text box gets the mouse events
            Controls[1].MouseDown += OnBoxMouseDown;
            Controls[1].MouseMove += OnBoxMouseMove;
            Controls[1].MouseUp += OnBoxMouseUp;
        }

        /// <summary>
        /// Shows the value with the decimal places, within the limits min and max
        /// </summary>
        public void Init(float value, int decimalPlaces, decimal min, decimal max)
        {
            DecimalPlaces = decimalPlaces;
            Minimum = min;
            Maximum = max;
            CurrentMin = DefaultMin;
            CurrentMax = DefaultMax;
            // Value is set last so it is checked against the new limits; a value outside
            // Minimum..Maximum throws ArgumentOutOfRangeException.
            Value = (decimal)value;
        }

        void OnBoxMouseDown(object sender, MouseEventArgs e)
        {
            // Offsets are measured from this press, not summed over moves.
            m_downX = e.X;
            m_downValue = Value;
            m_dragging = false;
        }

        void OnBoxMouseMove(object sender, MouseEventArgs e)
        {
            int dx = e.X - m_downX;
            // Once dragging, small offsets are no longer ignored, so moving back to the press
            // point restores the start value.
            if (e.Button != MouseButtons.Left || (!m_dragging && Math.Abs(dx) <= Slop))
            {
                return;
            }
            m_dragging = true;
            decimal range = SensitivityIsRelativeToRange ? CurrentMax - CurrentMin : 1;
            // Example: start 1.25, dx 10, range 1, Sensitivity 250 gives 1.25 + 0.04 = 1.29.
            decimal value = Math.Round(m_downValue + dx * range / Sensitivity, DecimalPlaces);
            // Clamping keeps the Value setter from throwing at the limits.
            Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }

        void OnBoxMouseUp(object sender, MouseEventArgs e)
        {
            // Values were skipped while the button was held, so the last one is raised again
            if (m_dragging)
            {
                m_dragging = false;
                // Called directly because Value has not changed since the last move, so assigning
                // it would raise nothing.
                OnValueChanged(EventArgs.Empty);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowGraph)
            {
                // Example: width 200, Value 0.25, range 0..1 gives 50 pixels; CurrentMin equal to
                // CurrentMax divides by zero.
                int width = (int)(ClientSize.Width * (Value - CurrentMin) / (CurrentMax - CurrentMin));
                e.Graphics.FillRectangle(Brushes.SteelBlue, 0, ClientSize.Height - 3, width, 3);
            }
        }
    }
}
