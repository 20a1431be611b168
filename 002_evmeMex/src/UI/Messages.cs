/*
 * Messages for the CommunityToolkit messenger: a language change that carries the new language
 * string, a navigation request that carries the target page and an optional sidebar step (0 when
 * omitted), and a close request answered with a bool.
 */
using evmeMex.Pages;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evmeMex.UI;
internal static class Messages
{
	public class LanguageChangedMessage(string value) : ValueChangedMessage<string>(value);
	public class NavigationRequestedMessage : ValueChangedMessage<IPage>
			{
		public int SidebarStep { get; }

		public NavigationRequestedMessage(IPage value) : base(value)
				{
		}

		public NavigationRequestedMessage(IPage value, int sidebarStep) : base(value)
				{
			SidebarStep = sidebarStep;
		}
	}
	public class CloseRequest : RequestMessage<bool>;
}
