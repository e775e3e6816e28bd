/*
 * Checks that a typed property over application settings stores its lazy default on first read,
 * shares its value with any property of the same name, and throws when the value is read as
 * another type. Each test uses its own name because the settings are one dictionary per process.
 */
using System;
using Prometheus.UIUtility.Storage.IsolatedStorage;
using Xunit;

namespace Prometheus.UIUtility.Tests
{
    public class IsolatedStoragePropertyTests
    {
        [Fact]
        public void Value_StoresAndReturnsTheLazyLoadDefaultWhenNothingIsStored()
        {
            var property = new IsolatedStorageProperty<int>("LazyDefault", lazyLoad: () => 42);
            Assert.False(property.Exists);
            Assert.Equal(42, property.Value);
            Assert.True(property.Exists);
        }

        [Fact]
        public void Value_WrittenIsReadByANewPropertyOfTheSameName()
        {
            new IsolatedStorageProperty<string>("Written").Value = "saved";
            Assert.Equal("saved", new IsolatedStorageProperty<string>("Written").Value);
        }

        [Fact]
        public void Value_StoredWithAnotherTypeThrowsOnRead()
        {
            new IsolatedStorageProperty<string>("Typed").Value = "text";
            Assert.Throws<InvalidCastException>(() => new IsolatedStorageProperty<int>("Typed").Value);
        }
    }
}
