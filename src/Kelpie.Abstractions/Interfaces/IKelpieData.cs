/*
 * Minimal contract for any Kelpie data type: a settable string Id.
 */
using JetBrains.Annotations;

namespace  Kelpie.Abstractions.Interfaces;

public interface IKelpieData
{
    string Id { get; set; }
}
