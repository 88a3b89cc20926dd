/*
 * Uses reflection to check that the Resources class has exactly thirteen public static string
 * properties. It also checks that each one returns a non-empty value, naming the property when one
 * fails.
 */
using System.Linq;
using System.Reflection;
using JaldeVik.Properties;
using Xunit;

namespace JaldeVik.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void EveryTextOfTheWindowLoadsFromTheProgramsResources()
        {
            var texts = typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string))
                .ToList();

            Assert.Equal(13, texts.Count);
            Assert.All(texts, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
        }
    }
}
