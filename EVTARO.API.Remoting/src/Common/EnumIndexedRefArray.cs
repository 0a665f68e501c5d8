namespace EVTARO.API.Remoting.Common
{
    using System;

    /// <summary>
    /// Holds one reference per member of an enum, made by the factory when constructed
    /// </summary>
    class EnumIndexedRefArray<TEnum, T>
        where TEnum : struct, Enum
        where T : class
    {
        private readonly TEnum[] _keys;
        private readonly T?[] _values;

        internal EnumIndexedRefArray(Func<TEnum, T?> factory)
        {
            _keys = Enum.GetValues<TEnum>();
            _values = new T?[_keys.Length];
            for (var i = 0; i < _keys.Length; i++)
            {
                _values[i] = factory(_keys[i]);
            }
        }

        internal T? this[TEnum key] => _values[Array.IndexOf(_keys, key)];
    }
}
