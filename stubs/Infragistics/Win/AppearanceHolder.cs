// Stand-in for the Infragistics library, written from the callers' needs.
using System;

namespace Infragistics.Win
{
    /// <summary>
    /// Backing store for an Appearance-typed property: creates the appearance on first read and
    /// calls the owner back whenever it is replaced or one of its settings changes.
    /// </summary>
    internal sealed class AppearanceHolder
    {
        Appearance value;
        readonly Action changed;

        public AppearanceHolder(Action changed) { this.changed = changed; }

        public Appearance Get()
        {
            if (value == null) Attach(new Appearance());
            return value;
        }

        /// <summary>The appearance if one was created or assigned, else null.</summary>
        public Appearance Peek { get { return value; } }

        public void Set(Appearance a)
        {
            Attach(a);
            changed?.Invoke();
        }

        void Attach(Appearance a)
        {
            if (value != null) value.Changed -= OnChanged;
            value = a;
            if (value != null) value.Changed += OnChanged;
        }

        void OnChanged(object sender, EventArgs e) { changed?.Invoke(); }
    }
}
