/*
 * Holds one floor-temperature reading for a task, keeps it bindable through change notifications,
 * and turns the typed text into a number on demand. A view edits TemperaturaDelSueloText. Validate
 * hands that text to a TextEntryValidator with bounds 5 and 40, passing the numeric backing field
 * by ref, and then publishes either an empty Message or the validator's text. Every setter skips
 * unchanged values, so listeners hear only about real changes.
 */
using System;
using System.ComponentModel;

using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.BTgl.Models
{
    public class HotColdFloorsTask : ITask, INotifyPropertyChanged
    {
        public HotColdFloorsTask()
        {
            // Assigning through the setters raises notifications already, but nothing can be
            // subscribed yet. Message starts as empty rather than null.
            Name = "Suelos calientes / fríos";
            Message = String.Empty;
        }

        private string _temperaturaDelSueloText;
        public string TemperaturaDelSueloText
        {
            get
            {
                return _temperaturaDelSueloText;
            }
            set
            {
                // The comparison is culture-sensitive, so a value equal under the current
                // culture's rules is ignored. Null equals only null, so going from null to an
                // empty string still notifies.
                if (String.Equals(_temperaturaDelSueloText, value, StringComparison.CurrentCulture)) return;
                _temperaturaDelSueloText = value;
                OnPropertyChanged("TemperaturaDelSueloText");
            }
        }

        private double _temperaturaDelSuelo;
        public double TemperaturaDelSuelo
        {
            get
            {
                return _temperaturaDelSuelo;
            }
            set
            {
                // Boxed double equality treats NaN as equal to NaN, so resetting to NaN on every
                // validation notifies only when the value was a number before.
                if (Equals(_temperaturaDelSuelo, value))
                {
                    return;
                }
                _temperaturaDelSuelo = value;
                OnPropertyChanged("TemperaturaDelSuelo");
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

            // The value is reset before parsing so that a rejected entry leaves NaN instead of the
            // last accepted reading. This goes through the setter, so listeners see the reset.
            TemperaturaDelSuelo = Double.NaN;

            var temperaturaDelSueloEntry = new TextEntryValidator
            {
                TextValue = TemperaturaDelSueloText,
                Name = "Temperatura del suelo",
                MinValue = 5d,
                MaxValue = 40d
            };
            // Because ok is still true here, the validator always runs. The field is passed by
            // ref, so anything the validator writes lands in it directly, skipping the setter and
            // its notification. msg is also passed by ref for the text that Message shows on
            // failure.
            ok = ok && temperaturaDelSueloEntry.Validate(ref _temperaturaDelSuelo, ref msg);

            // Set message (Always refreshes)
            Message = ok ? String.Empty : msg;


            return ok;
        }

        /// <summary>
        /// Keeps subscribers of the event out of binary serialization of the task.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied first so that a handler removed on another thread between the
            // null check and the call cannot cause a null reference.
            var local = PropertyChanged;
            if (local != null)
            {
                local(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
