/*
 * Per-type create contract, registered as a transient optional Kelpie service; Create takes one
 * item and returns a string.
 */
using System.Security.Claims;
using Kelpie.Abstractions.Attributes;
using Microsoft.Extensions.DependencyInjection;

namespace Kelpie.Abstractions.Interfaces;

[KelpieService(ServiceLifetime.Transient, true)]
public interface IKelpieCreate<T> where T:IKelpieData
{
    Task<string> Create(T data,ClaimsPrincipal claimsPrincipal = null, CancellationToken cancellationToken = default);
}
