/*
 * Extends a Crainiate diagram control and exposes its paint-unit list and model through other
 * property names. It reports a fixed theme and forwards mouse events to the base class unchanged.
 */
using System.Collections.Generic;
using Crainiate.Diagramming;
using Crainiate.Diagramming.Data;
using Crainiate.Diagramming.Forms;
using System.Windows.Forms;
using RalvoRix.CA;

namespace RalvoRix.CA06
{
    public class NavPanle:Diagram
    {
        public NavPanle()
        {
        }

        public List<PaintUnit> CusButton 
        { get {
                return paintUnits;

            } 
        }

        public Model CusModel
        {
            get {

                return Model;
            }
        }

        public Themes CusTheme
        {
            get
            {

                // Returns Themes.Fancy on every call; nothing here sets or stores a theme.
                return Themes.Fancy;

            }
        }

        /// <summary>
        /// The mouse overrides add no behaviour; each one calls the base handler.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

    }
}
