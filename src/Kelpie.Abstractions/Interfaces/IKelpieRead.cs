/*
 * Read contracts for a data type: by id, returning one item, or by filter, returning a
 * PaginationContainer page. Both are registered as transient optional Kelpie services.
 */
using System.Security.Claims;
using Kelpie.Abstractions.Attributes;
using Kelpie.Abstractions.Models;
using Microsoft.Extensions.DependencyInjection;

namespace Kelpie.Abstractions.Interfaces;

[KelpieService(ServiceLifetime.Transient, true)]
public interface IKelpieRead<T> where T:IKelpieData
{
    Task<T> Read(string id,ClaimsPrincipal claimsPrincipal = null, CancellationToken cancellationToken = default);
}

[KelpieService(ServiceLifetime.Transient, true)]
public interface IKelpieRead<T,TFilter> where T:IKelpieData where TFilter : IKelpieFilter
{
    /// <summary>
    /// The filter variant returns a page with its counts instead of a bare list.
    /// </summary>
    Task<PaginationContainer<T>> Read(TFilter filter,ClaimsPrincipal claimsPrincipal = null, CancellationToken cancellationToken = default);
}
