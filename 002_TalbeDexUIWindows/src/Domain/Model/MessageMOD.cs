namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// MessageMOD.<br />
    /// 
    /// Defines a Message Model to display something to users. Instead of display simple messages with Popup,
    /// use this Model instead and display a message using message-box-templete UserControl.
    /// </summary>
    public class MessageMOD : INotifyPropertyChanged
    {
        private string _title;
        private string _content;

        /// <summary>
        /// Title and Content notify the view on every assignment, even when the value is the same.
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set
            {
                this._title = value;
                this.OnPropertyChanged("Title");
            }
        }

        public string Content
        {
            get { return this._content; }
            set
            {
                this._content = value;
                this.OnPropertyChanged("Content");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a listener that unsubscribes between the
            // null check and the call cannot cause a null reference.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
