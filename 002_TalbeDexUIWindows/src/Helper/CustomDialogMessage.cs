/*
 * Messenger payload that carries a typed message and an optional title. Sender and target go to
 * MessageBase for routing.
 */
using GalaSoft.MvvmLight.Messaging;

namespace TalbeDex.UI.Windows.Helper
{
    public class CustomDialogMessage<T> : MessageBase
    {
        public CustomDialogMessage(T message, string title = null, object sender = null, object target = null) :
            base(sender, target)
        {
            Message = message;
            Title = title;
        }

        public string Title { get; private set; } 

        public T Message { get; private set; } 
    }
}
