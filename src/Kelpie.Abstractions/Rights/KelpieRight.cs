/*
 * Humbaba rights for Kelpie actions: one empty marker class per action and data type, all sharing
 * an Instantiate that rebuilds the concrete runtime type.
 */
using Humbaba.Authorization;
using JetBrains.Annotations;
using Kelpie.Abstractions.Interfaces;

namespace Kelpie.Abstractions.Rights;

[PublicAPI]
public class KelpieRight : Right
{
    [PublicAPI]
    public override IHumbabaAuthorize Instantiate()
    {
        // Uses the runtime type, so KelpieRead<Order> creates a new KelpieRead<Order>; a type with
        // no parameterless constructor returns null.
        return GetType().GetConstructor(System.Type.EmptyTypes)?.Invoke(null) as IHumbabaAuthorize;
    }

    [PublicAPI]
    public override IHumbabaAuthorize Instantiate(string sourceValueIdentity)
    {
        // The source identity is ignored, so every instance of a right is the same.
        return Instantiate();
    }
}

[PublicAPI]
public class KelpieCreate<T>:KelpieRight where T:IKelpieData
{
}

[PublicAPI]
public class KelpieRead<T>:KelpieRight where T:IKelpieData
{
    
}

[PublicAPI]
public class KelpieUpdate<T>:KelpieRight where T:IKelpieData;



[PublicAPI]
public class KelpieDelete<T>:KelpieRight where T:IKelpieData
{
    
}
