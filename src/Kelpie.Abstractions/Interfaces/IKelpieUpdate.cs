/*
 * Per-type update contract, registered as a transient optional Kelpie service; Update takes the
 * full item and returns no value.
 */
using System.Runtime.Versioning;
using System.Security.Claims;
using JetBrains.Annotations;
using Kelpie.Abstractions.Attributes;
using Microsoft.Extensions.DependencyInjection;

namespace Kelpie.Abstractions.Interfaces;

[KelpieService(ServiceLifetime.Transient, true)]
public interface IKelpieUpdate<T> where T:IKelpieData
{
    Task Update(T data,ClaimsPrincipal claimsPrincipal = null, CancellationToken cancellationToken = default);
}
