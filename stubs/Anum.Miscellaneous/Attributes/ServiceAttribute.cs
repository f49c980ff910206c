// Stand-in for the Anum.Miscellaneous library: the service marker that KelpieServiceAttribute derives from.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Anum.Miscellaneous.Attributes
{
	public class ServiceAttribute : Attribute
	{
		public ServiceAttribute()
		{
		}

		public ServiceAttribute(ServiceLifetime lifetime)
		{
			Lifetime = lifetime;
		}

		public ServiceAttribute(bool optional)
		{
			Optional = optional;
		}

		public ServiceAttribute(ServiceLifetime lifetime, bool optional)
		{
			Lifetime = lifetime;
			Optional = optional;
		}

		public ServiceLifetime Lifetime { get; }

		public bool Optional { get; }
	}
}
