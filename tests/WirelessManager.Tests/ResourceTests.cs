using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// The strongly-typed resource wrappers of the Card and the View and their embedded .resx files.
    /// </summary>
    public class ResourceTests
    {
        /// <summary>
        /// Every string and image a wrapper names is found under the base name its ResourceManager asks for.
        /// </summary>
        [Fact]
        public void EveryWrapperPropertyResolves()
        {
            const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            Assembly assembly = typeof(Gardetix.TeldaLor.Pcsw.Card.Resources.Messages).Assembly;
            var wrappers = assembly.GetTypes().Where(t => t.GetProperty("ResourceManager", statics) != null).ToList();

            var missing = from wrapper in wrappers
                          from property in wrapper.GetProperties(statics)
                          where property.PropertyType != typeof(ResourceManager) && property.PropertyType != typeof(CultureInfo)
                          where property.GetValue(null) == null
                          select wrapper.Name + "." + property.Name;

            Assert.Empty(missing);
            Assert.True(wrappers.Count >= 3);
        }
    }
}
