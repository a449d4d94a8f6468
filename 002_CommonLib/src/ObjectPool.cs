using System;
using System.Collections.Concurrent;

namespace CommonLib
{
    /// <summary>
    /// Thread-safe pool: Allocate hands out a freed object, or a new one from the generator.
    /// </summary>
    public class ObjectPool<T> where T : class
    {
        private readonly Func<T> mObjectGenerator;
        private readonly ConcurrentBag<T> mFreeObjects = new ConcurrentBag<T>();

        public ObjectPool(Func<T> aObjectGenerator)
        {
            mObjectGenerator = aObjectGenerator;
        }

        public T Allocate()
        {
            T obj;
            return mFreeObjects.TryTake(out obj) ? obj : mObjectGenerator();
        }

        public void Free(T aObject)
        {
            mFreeObjects.Add(aObject);
        }
    }
}
