/*
 * Minimal ITask implementation that carries only an id, name, message and single-task flag. Each
 * of these raises PropertyChanged when it changes, and Validate reports success without checking
 * anything.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Welronia.Apps.BTgl.Models
{
    public class FakeTask : ITask, INotifyPropertyChanged
    {
        public FakeTask()
        {
            // Name is fixed text and Message starts empty, the same kind of defaults the
            // environmental task sets.
            Name = "Fake task";
            Message = string.Empty;
        }

        int _id;
        public int Id
        {
            get { return _id; }
            // The setter is private and no code in this class calls it, so Id stays 0.
            private set
            {
                if (Equals(_id, value)) return;
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                if (string.Equals(_message, value, StringComparison.Ordinal)) return;
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        bool _collectionIsSingleTask;
        public bool CollectionIsSingleTask
        {
            get { return _collectionIsSingleTask; }
            set
            {
                // Stored and announced only; nothing in this class reads it.
                if (Equals(_collectionIsSingleTask, value)) return;
                _collectionIsSingleTask = value;
                OnPropertyChanged("CollectionIsSingleTask");
            }
        }

        /// <summary>
        /// Validar la entrada
        /// </summary>
        public bool Validate()
        {
            // Always succeeds: there are no inputs and no error properties to reset.
            return true;
        }

        #region INotifyPropertyChanged

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The local copy guards against the last handler being removed between the check and
            // the call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
