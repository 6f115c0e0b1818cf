/*
 * A parameterless command that, when executed, publishes a new TMessage through the IoC-resolved
 * event aggregator on the current thread.
 */
using Caliburn.Micro;

namespace MainApp.Commands
{
    internal class MessageCommand<TMessage> : DelegateCommand
		where TMessage : new()
	{
		public MessageCommand() : base(SendMessage)
		{
		}

		private static void SendMessage()
		{
			IoC.Get<IEventAggregator>().PublishOnCurrentThreadAsync(new TMessage());
		}
	}
}
