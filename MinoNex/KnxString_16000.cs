/*
 * Holds the comm object name, the page-change flag and the read-only flag of a string display
 * label. Each setter stores its value and then raises its own Changed event through a private
 * delegate field. The nested CommObjectSelector lets the designer pick CommObject from the
 * control's dataTable, listing only rows whose DatapointType is 16.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MinoNex
{
    /// <summary>
    /// Label showing a DPT 16.000 character string (up to 14 characters) received on CommObject.
    /// When ReadOnly is false the host may also let the user send a string.
    /// </summary>
    public class KnxString_16000 : KnxLabel
    {
        private EventHandler commObjectChangedEventHandlerDelegate;
        private EventHandler autoChangePageChangedEventHandlerDelegate;
        private EventHandler readOnlyChangedEventHandlerDelegate;

        private string m_CommObject;
        private bool m_AutoChangePage;
        private bool m_ReadOnly;

        public KnxString_16000()
            : base()
        {
            this.Name = "KnxString_16000";
            // Text starts equal to Name, so a new label shows "KnxString_16000" until its text is
            // changed.
            this.Text = this.Name;
        }

        /// <summary>
        /// CommObjectSelector, defined below, supplies the drop-down; if nothing is picked, the
        /// property keeps its previous value.
        /// </summary>
        [Editor(typeof(CommObjectSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        [Category("KnxData")]
        public string CommObject
        {
            get { return m_CommObject; }
            set
            {
                m_CommObject = value;
                // Handlers are called on every set, with null EventArgs, including when the same
                // value is assigned again.
                if (commObjectChangedEventHandlerDelegate != null)
                    commObjectChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("KnxData")]
        public bool AutoChangePage
        {
            get { return m_AutoChangePage; }
            set
            {
                m_AutoChangePage = value;
                if (autoChangePageChangedEventHandlerDelegate != null)
                    autoChangePageChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("KnxData")]
        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set
            {
                // The flag is only stored and announced here; acting on it is left to whoever
                // reads ReadOnly.
                m_ReadOnly = value;
                if (readOnlyChangedEventHandlerDelegate != null)
                    readOnlyChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        public event EventHandler CommObjectChanged { add { commObjectChangedEventHandlerDelegate += value; } remove { commObjectChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler AutoChangePageChanged { add { autoChangePageChangedEventHandlerDelegate += value; } remove { autoChangePageChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler ReadOnlyChanged { add { readOnlyChangedEventHandlerDelegate += value; } remove { readOnlyChangedEventHandlerDelegate -= value; } }

        /// <summary>
        /// Drop-down of the dataTable rows with DatapointType 16; returns the picked row's Name on
        /// Return or double-click, otherwise the old value.
        /// </summary>
        public class CommObjectSelector : NameListSelector
        {
            protected override DataTable TableOf(object instance)
            {
                // The cast assumes the editor is attached to a property of a KnxString_16000; for
                // any other instance it throws InvalidCastException.
                return ((KnxString_16000)instance).dataTable;
            }

            protected override string Filter
            {
                // A DataView row filter expression; rows with any other datapoint type are left
                // out of the list.
                get { return "DatapointType=16"; }
            }
        }
    }
}
