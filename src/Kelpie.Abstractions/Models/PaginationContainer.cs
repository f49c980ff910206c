/*
 * One page of results: its size, its index, the items and the overall total.
 */
using Kelpie.Abstractions.Interfaces;

namespace Kelpie.Abstractions.Models;

public class PaginationContainer<T> where T : IKelpieData
{
    public int PageSize { get; set; }
    public int CurrentPage { get; set; }
    /// <summary>
    /// Datas starts as an empty list, so it is not null unless null is assigned.
    /// </summary>
    public IReadOnlyList<T> Datas { get; set; } = [];
    public int Total { get; set; }
}
