namespace blueControlAPI.SignalR;

/// <summary>
/// API Message for Transactions changed
/// </summary>
/// <param name="CountOpen">Number of open Transactions</param>
/// <param name="CountManualProgramming">Number of open Transactions, waiting to be manualy programmed.</param>
/// <param name="CountOnlineProgramming">Number of open Transactions, waiting to be onlien programmed.</param>
public record TransactionStatusMessage(long CountOpen,
	long CountManualProgramming,
    long CountOnlineProgramming)
{ }
