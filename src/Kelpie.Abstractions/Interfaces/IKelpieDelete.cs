/*
 * Delete contracts for a data type, one keyed by id and one taking a filter; both are registered
 * as transient optional Kelpie services.
 */
using System.Security.Claims;
using JetBrains.Annotations;
using Kelpie.Abstractions.Attributes;
using Microsoft.Extensions.DependencyInjection;

namespace Kelpie.Abstractions.Interfaces;

[KelpieService(ServiceLifetime.Transient, true)]
public interface IKelpieDelete<T> where T:IKelpieData
{
    Task Delete(string id,ClaimsPrincipal claimsPrincipal = null, CancellationToken cancellationToken = default);
}

/// <summary>
/// The filter variant names the filter type as a second generic argument, so each data and filter
/// pair gets its own service.
/// </summary>
[KelpieService(ServiceLifetime.Transient, true)]
public interface IKelpieDelete<T, TFilter> where T:IKelpieData where TFilter : IKelpieFilter
{
    Task Delete(TFilter filter,ClaimsPrincipal claimsPrincipal = null, CancellationToken cancellationToken = default);
}
