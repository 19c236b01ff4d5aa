// Stand-in for DevExpress.Utils.Behaviors and DevExpress.Utils.DragDrop (DevExpress' behaviours): a behaviour manager
// attaches behaviours to controls or views; the drag-and-drop behaviour lets the user drag items out of its owner (for a
// grid view: the rows under the pointer or selected) and drop them on an owner, raising DragOver while dragging and DragDrop
// at the drop, through WinForms drag and drop.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.DragDrop;

namespace DevExpress.Utils.Behaviors
{
    /// <summary>A behaviour attached to an owner (a control or a view).</summary>
    public abstract class Behavior : IDisposable
    {
        public object Owner { get; private set; }

        internal void Attach(object owner)
        {
            Owner = owner;
            OnAttach();
        }

        protected virtual void OnAttach()
        {
        }

        protected virtual void OnDetach()
        {
        }

        /// <summary>Detaches the behaviour from its owner.</summary>
        public void Dispose()
        {
            if (Owner != null)
            {
                OnDetach();
                Owner = null;
            }
        }
    }

    /// <summary>Keeps the behaviours attached to controls and views.</summary>
    public class BehaviorManager : Component
    {
        private readonly List<Behavior> _behaviors = new List<Behavior>();

        /// <summary>The behaviour of this type attached to the owner; the first call attaches a new one.</summary>
        public T GetBehavior<T>(object owner) where T : Behavior, new()
        {
            foreach (Behavior behavior in _behaviors)
            {
                if (behavior is T && behavior.Owner == owner)
                {
                    return (T)behavior;
                }
            }
            T created = new T();
            created.Attach(owner);
            _behaviors.Add(created);
            return created;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _behaviors.ForEach(b => b.Dispose());
                _behaviors.Clear();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.DragDrop
{
    public enum DragDropActions { None, Copy, Move, Cancel }

    /// <summary>Where dropped items go relative to the item under the pointer.</summary>
    public enum InsertType { None, Before, After }

    /// <summary>What an owner of a drag-and-drop behaviour provides: its control, the items to drag, the insert mark.</summary>
    internal interface IDragDropOwner
    {
        /// <summary>Connects the behaviour (null disconnects it); the owner hooks it to its control when it has one.</summary>
        void SetDragDropBehavior(DragDropBehavior behavior);

        /// <summary>The items to drag from this point of the control (null: nothing to drag).</summary>
        object GetDragData(Point clientPoint);

        /// <summary>Shows the insert mark at this place (null hides it).</summary>
        void ShowInsertIndicator(object location);
    }

    /// <summary>Arguments of DragOver: the source and target owners, the dragged data, and what the drop would do.</summary>
    public class DragOverEventArgs : EventArgs
    {
        internal DragOverEventArgs(object source, object target, object data, Point location, DragDropActions action)
        {
            Source = source;
            Target = target;
            Data = data;
            Location = location;
            Action = action;
        }

        public object Source { get; private set; }
        public object Target { get; private set; }
        public object Data { get; private set; }

        /// <summary>The pointer, in screen coordinates.</summary>
        public Point Location { get; private set; }

        public DragDropActions Action { get; set; }
        public InsertType InsertType { get; set; }
        public object InsertIndicatorLocation { get; set; }
    }

    /// <summary>Arguments of DragDrop: the owners, the data and the action and insert place last given in DragOver.</summary>
    public class DragDropEventArgs : EventArgs
    {
        internal DragDropEventArgs(object source, object target, object data, Point location, DragDropActions action, InsertType insertType)
        {
            Source = source;
            Target = target;
            Data = data;
            Location = location;
            Action = action;
            InsertType = insertType;
        }

        public object Source { get; private set; }
        public object Target { get; private set; }
        public object Data { get; private set; }
        public Point Location { get; private set; }
        public DragDropActions Action { get; private set; }
        public InsertType InsertType { get; private set; }

        /// <summary>The dragged data as T.</summary>
        public T GetData<T>()
        {
            return (T)Data;
        }
    }

    /// <summary>Drag and drop between owners of this behaviour (for a grid view: its rows).</summary>
    public class DragDropBehavior : Behaviors.Behavior
    {
        private Control _control;
        private Point _downAt;
        private bool _down;
        private DragOverEventArgs _lastOver;

        public event EventHandler<DragOverEventArgs> DragOver;
        public event EventHandler<DragDropEventArgs> DragDrop;

        protected override void OnAttach()
        {
            (Owner as IDragDropOwner)?.SetDragDropBehavior(this);
        }

        protected override void OnDetach()
        {
            (Owner as IDragDropOwner)?.SetDragDropBehavior(null);
            Hook(null);
        }

        /// <summary>Listens to the owner's control (null stops listening).</summary>
        internal void Hook(Control control)
        {
            if (_control != null)
            {
                _control.MouseDown -= OnMouseDown;
                _control.MouseUp -= OnMouseUp;
                _control.MouseMove -= OnMouseMove;
                _control.DragOver -= OnDragOver;
                _control.DragDrop -= OnDragDrop;
                _control.DragLeave -= OnDragLeave;
                _control.AllowDrop = false;
            }
            _control = control;
            if (_control != null)
            {
                _control.AllowDrop = true;
                _control.MouseDown += OnMouseDown;
                _control.MouseUp += OnMouseUp;
                _control.MouseMove += OnMouseMove;
                _control.DragOver += OnDragOver;
                _control.DragDrop += OnDragDrop;
                _control.DragLeave += OnDragLeave;
            }
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            _down = e.Button == MouseButtons.Left;
            _downAt = e.Location;
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            _down = false;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Size drag = SystemInformation.DragSize;
            if (!_down || (Math.Abs(e.X - _downAt.X) <= drag.Width / 2 && Math.Abs(e.Y - _downAt.Y) <= drag.Height / 2))
            {
                return;
            }
            _down = false;
            object data = ((IDragDropOwner)Owner).GetDragData(_downAt);
            if (data != null)
            {
                DataObject dataObject = new DataObject();
                dataObject.SetData(typeof(DragPayload).FullName, new DragPayload(Owner, data));
                _control.DoDragDrop(dataObject, DragDropEffects.Move | DragDropEffects.Copy);
            }
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            DragPayload payload = e.Data.GetData(typeof(DragPayload).FullName) as DragPayload;
            if (payload == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            DragDropActions action = (e.KeyState & 8) != 0 ? DragDropActions.Copy : DragDropActions.Move;
            _lastOver = new DragOverEventArgs(payload.Source, Owner, payload.Data, new Point(e.X, e.Y), action);
            DragOver?.Invoke(this, _lastOver);
            e.Effect = _lastOver.Action == DragDropActions.Copy ? DragDropEffects.Copy
                : _lastOver.Action == DragDropActions.Move ? DragDropEffects.Move : DragDropEffects.None;
            ((IDragDropOwner)Owner).ShowInsertIndicator(_lastOver.InsertIndicatorLocation);
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            DragPayload payload = e.Data.GetData(typeof(DragPayload).FullName) as DragPayload;
            ((IDragDropOwner)Owner).ShowInsertIndicator(null);
            if (payload != null)
            {
                DragDrop?.Invoke(this, new DragDropEventArgs(payload.Source, Owner, payload.Data, new Point(e.X, e.Y),
                    _lastOver?.Action ?? DragDropActions.Move, _lastOver?.InsertType ?? InsertType.None));
            }
            _lastOver = null;
        }

        private void OnDragLeave(object sender, EventArgs e)
        {
            ((IDragDropOwner)Owner).ShowInsertIndicator(null);
        }

        /// <summary>What is dragged: its source owner and the items.</summary>
        private class DragPayload
        {
            public DragPayload(object source, object data)
            {
                Source = source;
                Data = data;
            }

            public object Source { get; private set; }
            public object Data { get; private set; }
        }
    }
}
