/*
 * A page that opens asynchronously and states whether the application may close.
 */
using System.Threading.Tasks;

namespace evmeMex.Pages;

internal interface IPage
{
	bool CanCloseApplication { get; }    

	Task OpenAsync();
}
