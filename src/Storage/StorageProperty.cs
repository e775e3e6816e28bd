/*
 * Caches one named value of type T over a storage back end that subclasses supply through three
 * abstract methods. Value's getter reads the store, or writes the default when the name is
 * missing, and the setter writes through and marks the cache initialized. Every access runs inside
 * Do, which, when singletonLock is on, holds one lock shared by all instances of every T.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace Prometheus.UIUtility.Storage
{
    [DebuggerDisplay("Value={ValueForDebugger}")]
    public abstract class StorageProperty<T>
    {
        private readonly Func<T> _lazyLoad;

        /// <summary>
        /// Имя свойства
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// Задает локрирование для потоков
        /// </summary>
        private readonly bool _singletonLock;

        private bool _isInitialized;

        /// <summary>
        /// Завязано на существующем _value
        /// </summary>
        public bool Exists
        {
            get { 
                return Do(() => IsPropertyExists(_name)); 
            }
        }

        private T _localValue;

        public object ValueForDebugger
        {
            get
            {
                // If the name exists but nothing has been read or set yet, this returns the cached
                // default(T) rather than the stored value.
                if (!_isInitialized && !Exists)
                {
                    throw new InvalidOperationException("Value has not been created yet");
                }
                return _localValue;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Value
        {
            get
            {
                return Do(() =>
                {
                    if (!_isInitialized)
                    {
                        // When the name is missing, SetDefault assigns Value, so the lazyLoad
                        // result or default(T) is written to storage and _isInitialized becomes
                        // true; the nested Do is allowed because Monitor locks are reentrant.
                        if (!Exists)
                        {
                            SetDefault();
                        }
                        else
                        {
                            // _isInitialized is not set here, so each later get reads storage
                            // again until a set happens.
                            _localValue = GetValue(_name);
                        }
                    }
                    return _localValue;
                });
            }

            set
            {
                Do<object>(() =>
                {
                    SetValue(_name, value);
                    _localValue = value;
                    _isInitialized = true;
                    return null;
                });
            }
        }

        private TRetT Do<TRetT>(Func<TRetT> func)
        {
            if (_singletonLock)
            {
                Monitor.Enter(IsolatedStoragePropertyHelper.ThreadLocker);
            }

            TRetT result;
            try
            {
                result = func();
            }
            finally
            {
                // Exit sits in finally so a throwing func, such as a failing cast in GetValue,
                // still releases the lock.
                if (_singletonLock)
                {
                    Monitor.Exit(IsolatedStoragePropertyHelper.ThreadLocker);
                }
            }
            return result;
        }

        public void SetDefault()
        {
            Value = _lazyLoad != null ? _lazyLoad() : default(T);
        }

        protected abstract bool IsPropertyExists(string name);
        protected abstract T GetValue(string name);
        protected abstract void SetValue(string name, T value);

        protected StorageProperty(string name, bool singletonLock, Func<T> lazyLoad)
        {
            _name = name;
            _singletonLock = singletonLock;
            _lazyLoad = lazyLoad;
        }
    }

    internal static class IsolatedStoragePropertyHelper
    {
        public static readonly object ThreadLocker = new object();
    }
}
