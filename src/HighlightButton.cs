/*
 * Makes a ribbon button blink. A Windows Forms timer started in the constructor fires every 500
 * ms, and Timer_Tick alternates the button between a highlighted image with its original label and
 * a plain image with a same-length label of repeated letters.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Office.Tools.Ribbon;


namespace ZenteVan
{
    partial class HighlightButton
    {
        bool isHighlighted;
        readonly string labelTrue;
        readonly string labelFalse;

        readonly System.Windows.Forms.Timer timer;

        public HighlightButton(RibbonButton control)
        {
            timer = new System.Windows.Forms.Timer();

            this.ribbonButton = control;
            this.labelTrue = this.ribbonButton.Label;
            // For a label "Save" this yields "aaaa", matching the original character count.
            this.labelFalse = BuildBlankByLabel(this.labelTrue);
            timer.Interval = 500;
            timer.Tick += Timer_Tick;
            timer.Start();
        }


        private string BuildBlankByLabel(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++) sb.Append("a");

            return sb.ToString();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // isHighlighted starts false, so the first tick switches to the highlighted image and
            // the original label.
            if (isHighlighted)
            {
                this.ribbonButton.OfficeImageId = "ButtonImage";
                this.ribbonButton.Label = labelFalse;
                isHighlighted = false;

            }
            else
            {
                this.ribbonButton.OfficeImageId = "HighlightedButtonImage";
                this.ribbonButton.Label = labelTrue;
                isHighlighted = true;
            }
        }

    }
}
