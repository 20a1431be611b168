/*
 * Two sealed records with value equality: one holds a system ID, the other a token with its expiry
 * time and ID.
 */
namespace blueControlAPI.ServiceHub;

public sealed record ServiceHubIssueTokenRequest(string SystemId);

public sealed record ServiceHubTemporaryToken(string Token, DateTimeOffset ExpiresAt, string TokenId);
