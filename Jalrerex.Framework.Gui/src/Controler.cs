/*
 * Holds the view given to its constructor, which rejects null, and returns that same instance from
 * GetView.
 */
using System;

using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Framework.Gui
{
    public class Controler
        : IControler
    {
        private IView view;

        public Controler(IView view)
        {
            if (view == null) { throw new ArgumentNullException("view"); }
            this.view = view;
        }

        public IView GetView()
        {
            return view;
        }
    }
}
