/*
 * Runs a console demo of Kelpie authorization. A KelpieAuthorizationService wrapping
 * HumbabaAuthorizationService is asked whether each of several principals may read, create, update
 * or delete a Note. Print writes "authorized", or the type and message of the result's exception.
 * Roles are named by a right type's ToString(), which is the name HumbabaAuthorizationService
 * checks with IsInRole.
 */
using System.Security.Claims;
using Humbaba.Authorization.Services;
using Kelpie.Abstractions.Attributes;
using Kelpie.Abstractions.Exceptions;
using Kelpie.Abstractions.Interfaces;
using Kelpie.Abstractions.Rights;
using Kelpie.Core.Implementations;

var service = new KelpieAuthorizationService(new HumbabaAuthorizationService());
var anonymous = new ClaimsPrincipal(new ClaimsIdentity());
// Giving an authentication type makes this identity authenticated, unlike the anonymous one above,
// although it holds no role.
var signedIn = new ClaimsPrincipal(new ClaimsIdentity("Example"));
var editor = new ClaimsPrincipal(new ClaimsIdentity([new Claim(ClaimTypes.Role, typeof(Editor).ToString())], "Example"));
// Note has no delete attribute, so this principal can only pass through the held
// KelpieDelete<Note> right.
var remover = new ClaimsPrincipal(new ClaimsIdentity([new Claim(ClaimTypes.Role, typeof(KelpieDelete<Note>).ToString())], "Example"));

Print("anonymous user reads a note", await service.Authorize<Note, AllowReadAttribute>(anonymous));
Print("anonymous user creates a note", await service.Authorize<Note, AllowCreateAttribute>(anonymous));
Print("signed-in user creates a note", await service.Authorize<Note, AllowCreateAttribute>(signedIn));
Print("signed-in user updates a note", await service.Authorize<Note, AllowUpdateAttribute>(signedIn));
Print("editor updates a note", await service.Authorize<Note, AllowUpdateAttribute>(editor));
Print("signed-in user deletes a note", await service.Authorize<Note, AllowDeleteAttribute>(signedIn));
Print("holder of KelpieDelete<Note> deletes a note", await service.Authorize<Note, AllowDeleteAttribute>(remover));

static void Print(string attempt, AuthorizeResult result)
{
	if (result.Success)
	{
		Console.WriteLine($"{attempt}: authorized");
		return;
	}

	// Only reached on failure, so GetException has an error to report.
	var exception = result.GetException();
	Console.WriteLine($"{attempt}: {exception.GetType().Name}: {exception.Message}");
}

/// <summary>
/// The tests show what these attributes require: reads need no sign-in, creates need any signed-in
/// user, and updates need the Editor role.
/// </summary>
[AllowAnonymousRead]
[AllowCreate]
[AllowUpdate<Editor>]
public class Note : IKelpieData
{
	public string Id { get; set; }
}

public class Editor : KelpieRight
{
}
