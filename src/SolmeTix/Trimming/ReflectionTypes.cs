/*
 * Holds the set of types registered for reflection. The DynamicallyAccessedMembers attribute tells
 * the trimmer to keep every member of each type passed to Register. Registering the same type
 * twice is ignored by the HashSet.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace SolmeTix.Trimming
{
	public static class ReflectionTypes
	{
		private static readonly HashSet<Type> types = new HashSet<Type>();

		public static void Register([DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] Type type)
		{
			ReflectionTypes.types.Add(type);
		}

		public static bool IsRegistered(Type type)
		{
			return ReflectionTypes.types.Contains(type);
		}
	}
}
