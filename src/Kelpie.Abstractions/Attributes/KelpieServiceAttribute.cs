/*
 * Interface-level marker for Kelpie services. It adds nothing to ServiceAttribute: each
 * constructor passes the lifetime, the optional flag or both straight to the base.
 */
using Anum.Miscellaneous.Attributes;
using Microsoft.Extensions.DependencyInjection;

namespace Kelpie.Abstractions.Attributes;

[AttributeUsage(AttributeTargets.Interface)]
public class KelpieServiceAttribute : ServiceAttribute
{
    #region Constructors

    public KelpieServiceAttribute(){}
    public KelpieServiceAttribute(ServiceLifetime lifetime) : base(lifetime){}
    public KelpieServiceAttribute(bool optional) : base(optional){}
    public KelpieServiceAttribute(ServiceLifetime lifetime, bool optional) : base(lifetime,optional){}

    #endregion
}
