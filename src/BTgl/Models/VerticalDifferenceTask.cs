/*
 * Holds one vertical air-temperature difference reading for a task, bindable through change
 * notifications, and converts the typed text into a number when validated. DiferenciaVerticalText
 * is the editable input. Validate resets DiferenciaVertical to NaN and passes the text to a
 * TextEntryValidator with bounds 0 and 8, giving it the backing field by ref. It then sets Message
 * to empty on success or to the validator's text on failure. Setters ignore unchanged values.
 */
using System;
using System.ComponentModel;

using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.BTgl.Models
{
    public class VerticalDifferenceTask : ITask, INotifyPropertyChanged
    {
        public VerticalDifferenceTask()
        {
            // Message starts as an empty string, not null. No listener exists yet for these
            // notifications.
            Name = "Diferencia vertical de temperatura del aire";
            Message = String.Empty;
        }

        private string _diferenciaVerticalText;
        public string DiferenciaVerticalText
        {
            get
            {
                return _diferenciaVerticalText;
            }
            set
            {
                // Text equal under the current culture's comparison rules is ignored. Null equals
                // only null.
                if (String.Equals(_diferenciaVerticalText, value, StringComparison.CurrentCulture)) return;
                _diferenciaVerticalText = value;
                OnPropertyChanged("DiferenciaVerticalText");
            }
        }

        private double _diferenciaVertical;
        public double DiferenciaVertical
        {
            get
            {
                return _diferenciaVertical;
            }
            set
            {
                // Boxed double equality treats NaN as equal to NaN, so a repeated reset to NaN
                // does not notify again.
                if (Equals(_diferenciaVertical, value))
                {
                    return;
                }
                _diferenciaVertical = value;
                OnPropertyChanged("DiferenciaVertical");
            }
        }

        private int _id;
        public int Id
        {
            get { return _id; }
            private set
            {
                if (Equals(_id, value))
                {
                    return;
                }
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (String.Equals(_name, value, StringComparison.CurrentCulture)) return;
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                if (String.Equals(_message, value, StringComparison.CurrentCulture))
                {
                    return;
                }
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        private bool _collectionIsSingleTask;
        public bool CollectionIsSingleTask
        {
            get
            {
                return _collectionIsSingleTask;
            }
            set
            {
                if (Equals(_collectionIsSingleTask, value))
                {
                    return;
                }
                _collectionIsSingleTask = value;
                OnPropertyChanged("CollectionIsSingleTask");
            }
        }

        public bool Validate()
        {
            var msg = String.Empty;

            var ok = true;

            // The value is reset before parsing so that a rejected entry reads NaN, not the
            // previous accepted value. The setter notifies listeners of the reset.
            DiferenciaVertical = Double.NaN;

            var diferenciaVerticalEntry = new TextEntryValidator
            {
                TextValue = DiferenciaVerticalText,
                Name = "Diferencia vertical de la temperatura",
                MinValue = 0d,
                MaxValue = 8d
            };
            // ok is true at this point, so the validator always runs. Its write to the ref field
            // skips the setter and raises no DiferenciaVertical notification. msg is passed by ref
            // to carry the failure text.
            ok = ok && diferenciaVerticalEntry.Validate(ref _diferenciaVertical, ref msg);

            // Set message (Always refreshes)
            Message = ok ? String.Empty : msg;


            return ok;
        }

        /// <summary>
        /// Keeps subscribers out of binary serialization of the task.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate avoids a null reference if a handler is removed on another
            // thread after the check.
            var local = PropertyChanged;
            if (local != null)
            {
                local(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
