/*
 * Implements ICalculator without any real computation. Calculate clears every task message and
 * always produces a Result with zero exposition, and GetHtmlResult returns the template unchanged.
 * Init empties Tasks and drops the result.
 */
using System.Collections.ObjectModel;
using System.Text;

namespace Welronia.Apps.BTgl.Models
{
    public class FakeCalculator : ICalculator
    {
        public FakeCalculator()
        {
            Tasks = new ObservableCollection<ITask>();
        }

        public ObservableCollection<ITask> Tasks { get; private set; }

        public Result Result { get; private set; }

        public ITask FakeTask { get; set;}

        public void Init()
        {
            Tasks.Clear();
            Result = null;
        }

        public void ResetMessages()
        {
            foreach (var task in Tasks)
            {
                task.Message = string.Empty;
            }
        }

        public bool Calculate()
        {
            var result = true;

            foreach (var task in Tasks)
            {
                task.Message = string.Empty;
            }

            // Zero exposition falls under Result.IsLower, since it is below the 2.5 action value.
            var totalExposition = 0d;

            if (result)
            {
                Result = new Result(totalExposition);
            }
            else
            {
                Result = null;
            }

            return result;
        }

        public string GetHtmlResult(string description, string htmlTemplate)
        {
            // The description argument is not used.
            var builder = new StringBuilder(htmlTemplate);
            return builder.ToString();
        }
    }
}
