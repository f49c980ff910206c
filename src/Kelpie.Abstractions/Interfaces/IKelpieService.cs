/*
 * Non-generic entry point that exposes create, read, update and delete for any IKelpieData type
 * through generic methods. It covers the same operations as the per-type IKelpieCreate,
 * IKelpieRead, IKelpieUpdate and IKelpieDelete interfaces.
 */
using System.Security.Claims;
using Kelpie.Abstractions.Attributes;
using Kelpie.Abstractions.Models;

namespace Kelpie.Abstractions.Interfaces;

public interface IKelpieService
{

    Task<string> Create<T>(T data, ClaimsPrincipal claimsPrincipal = null,
        CancellationToken cancellationToken = default) where T : IKelpieData;
    /// <summary>
    /// Only the Read overloads add a class constraint on T; the other methods accept any
    /// IKelpieData.
    /// </summary>
    Task<T> Read<T>(string id,ClaimsPrincipal claimsPrincipal = null, CancellationToken cancellationToken = default) where T : class,IKelpieData;
    Task<PaginationContainer<T>> Read<T, TFilter>(TFilter filter, ClaimsPrincipal claimsPrincipal = null,
        CancellationToken cancellationToken = default) where T : class, IKelpieData where TFilter : IKelpieFilter;

    Task Update<T>(T data, ClaimsPrincipal claimsPrincipal = null,
        CancellationToken cancellationToken = default) where T : IKelpieData;

    Task Delete<T>(string id, ClaimsPrincipal claimsPrincipal = null, CancellationToken cancellationToken = default) where T : IKelpieData;
    /// <summary>
    /// The filter overload takes both the data type and the filter type as generic arguments.
    /// </summary>
    Task Delete<T, TFilter>(TFilter filter, ClaimsPrincipal claimsPrincipal = null,
        CancellationToken cancellationToken = default) where T : IKelpieData where TFilter : IKelpieFilter;
}
