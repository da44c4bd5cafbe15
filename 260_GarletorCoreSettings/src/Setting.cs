using Garletor.Core.Settings.Implementation;

namespace Garletor.Core.Settings
{
    /// <summary>
    /// A setting in a settings group: reads and writes its value in the group.
    /// </summary>
    public class Setting<T> : ISetting<T>
    {
        private readonly SettingsGroup _group;
        private readonly bool _hasDefault;
        private readonly T _defaultValue;

        internal Setting(SettingsGroup group, string id, bool hasDefault, T defaultValue)
        {
            _group = group;
            Id = id;
            _hasDefault = hasDefault;
            _defaultValue = defaultValue;
        }

        public string Id { get; }

        /// <summary>
        /// The value set in the group, else the value inherited from the parent bundle, else the default.
        /// </summary>
        public T Value
        {
            get
            {
                if (_group.TryGetValue(Id, out T value))
                {
                    return value;
                }
                if (_hasDefault)
                {
                    return _defaultValue;
                }
                var groupDefault = _group.GetDefaultValueInternal(Id);
                return groupDefault is T typed ? typed : SettingValueConverter.Convert<T>(groupDefault);
            }
            set => _group.SetValue(Id, value);
        }

        public bool Inherited => !_group.ContainsSetting(Id);

        public void Reset() => _group.RemoveSetting(Id);

        public static implicit operator T(Setting<T> setting) => setting == null ? default(T) : setting.Value;

        public override string ToString() => Value?.ToString();
    }
}
