/*
 * Caches one value per key, made on first request by the creator function, for threads that mostly
 * read. Get reads the current dictionary without locking. On a miss, AddValue runs the creator
 * outside the lock. Under the lock it copies the dictionary, adds the value and swaps in the copy,
 * so a dictionary already handed to readers is not changed afterwards.
 */
using System;
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
  internal class ThreadSafeStore<TKey, TValue>
  {
    private Dictionary<TKey, TValue> _store;
    private readonly object _lock = new object();
    private readonly Func<TKey, TValue> _creator;

    public ThreadSafeStore(Func<TKey, TValue> creator)
    {
      if (creator == null)
        throw new ArgumentNullException("creator");
      this._creator = creator;
    }

    public TValue Get(TKey key)
    {
      if (this._store == null)
        return this.AddValue(key);
      TValue obj;
      if (!this._store.TryGetValue(key, out obj))
        return this.AddValue(key);
      return obj;
    }

    private TValue AddValue(TKey key)
    {
      TValue v = this._creator(key);
      lock (this._lock)
      {
        if (this._store == null)
        {
          this._store = new Dictionary<TKey, TValue>();
          this._store[key] = v;
        }
        else
        {
          TValue obj;
          // Another thread may have stored this key between the unlocked miss and taking the lock;
          // its value is returned and v is dropped, so the creator can run more than once for a
          // key.
          if (this._store.TryGetValue(key, out obj))
            return obj;
          Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>((IDictionary<TKey, TValue>) this._store);
          dictionary[key] = v;
          this._store = dictionary;
        }
        return v;
      }
    }
  }
}
