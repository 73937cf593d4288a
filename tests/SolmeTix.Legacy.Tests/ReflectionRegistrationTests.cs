/*
 * Runs the legacy assembly's module initializer, then checks that every exported type except
 * ProjectMetadata, eight in all, is registered in ReflectionTypes.
 */
using System.Runtime.CompilerServices;
using SolmeTix.Trimming;
using Xunit;

namespace SolmeTix.Legacy.Tests
{
	public class ReflectionRegistrationTests
	{
		[Fact]
		public void LoadingRegistersTheLegacyTypes()
		{
			// Forces module initialization, so registration happens even if nothing has touched
			// the module yet.
			RuntimeHelpers.RunModuleConstructor(typeof(ProjectMetadata).Module.ModuleHandle);
			var types = typeof(ProjectMetadata).Assembly.GetExportedTypes().Where(type => type != typeof(ProjectMetadata)).ToList();

			Assert.Equal(8, types.Count);
			Assert.All(types, type => Assert.True(ReflectionTypes.IsRegistered(type)));
		}
	}
}
