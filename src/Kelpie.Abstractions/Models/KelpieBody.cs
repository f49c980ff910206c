/*
 * Carries a type's full name and its assembly's full name, and the subclass adds the same pair for
 * a filter type. The parameterless constructors leave all names null.
 */
using JetBrains.Annotations;
using Kelpie.Abstractions.Interfaces;

namespace Kelpie.Abstractions.Models;

public class KelpieBody
{
    [PublicAPI]
    public KelpieBody()
    {
        
    }
    [PublicAPI]
    public KelpieBody(System.Type type)
    {
        // The assembly full name is stored next to the type name, so the pair identifies the type
        // and the assembly that defines it.
        TypeName = type.FullName;
        TypeAssemblyName = type.Assembly.FullName;
    }
    public string TypeName { get; set; }
    public string TypeAssemblyName { get; set; }
}

public class KelpieFilterBody : KelpieBody
{
    [PublicAPI]
    public KelpieFilterBody()
    {
        
    }
    [PublicAPI]
    public KelpieFilterBody(System.Type type,System.Type typeFilter) : base(type)
    {
        FilterTypeName = typeFilter.FullName;
        FilterAssemblyName = typeFilter.Assembly.FullName;
    }
    public string FilterTypeName { get; set; }
    public string FilterAssemblyName { get; set; }
}
