using System.Threading;
using System.Windows.Forms;

namespace SharedLibrary
{
    /// <summary>
    /// Runs the running handlers on a pool thread, then the afterRunning handlers on the form's UI
    /// thread. Both lists are taken when run() is called, so a handler may unsubscribe itself and
    /// an afterRunning handler may subscribe new handlers and call run() again.
    /// </summary>
    public class Async
    {
        public delegate void Running();
        public delegate void AfterRunning();
        public event Running running;
        public event AfterRunning afterRunning;
        private Form _form;

        public Async(Form form)
        {
            _form = form;
        }

        public void run()
        {
            Running work = running;
            AfterRunning after = afterRunning;
            ThreadPool.QueueUserWorkItem(state =>
            {
                if (work != null) work();
                if (after != null) _form.BeginInvoke(after);
            });
        }
    }
}
