/*
 * Paging and sorting input for filtered reads, with 25 items per page by default.
 */
using JetBrains.Annotations;
using Kelpie.Abstractions.Interfaces;

namespace Kelpie.Abstractions.Models;

public class PaginationFilterData : IKelpieFilter
{
    [PublicAPI]
    public int PageSize { get; set; } = 25;
    [PublicAPI]
    public int CurrentPage { get; set; }
    /// <summary>
    /// Skip is computed as CurrentPage times PageSize, which makes pages zero-based: page 2 at size
    /// 25 skips 50 items.
    /// </summary>
    [PublicAPI]
    public int Skip => CurrentPage * PageSize;
    [PublicAPI]
    public string OrderedBy { get; set; }
    [PublicAPI]
    public bool IsOrderByDescending { get;set; }
}
