/*
 * Holds one provider in a cascade, together with its penalty, search inclusion mode, and Enabled
 * and Update switches. Each setter raises PropertyChanged. Equality and hashing depend only on the
 * provider, so two entries that wrap the same provider count as equal. The penalty, mode, Update
 * and Enabled properties carry DataMember; the provider itself does not.
 */
namespace Garletor.LanguagePlatform.TranslationMemory
{
  using System;
  using System.ComponentModel;
  using System.Runtime.Serialization;

  [DataContract]
  public class TranslationProviderCascadeEntry : INotifyPropertyChanged
  {
    /// <summary>
    /// Enabled keeps its default of true and Update its default of false.
    /// </summary>
    public TranslationProviderCascadeEntry(ITranslationProvider tp, int providerPenalty, CascadeSearchInclusionMode mode)
    {
      _TranslationProvider = tp;
      _ProviderPenalty = providerPenalty;
      _SearchMode = mode;
    }

    /// <summary>
    /// Copies all five settings. The provider reference is shared, so both entries refer to the
    /// same provider object.
    /// </summary>
    public TranslationProviderCascadeEntry(TranslationProviderCascadeEntry other)
    {
      if (other == null)
      {
        throw new ArgumentNullException();
      }
      _TranslationProvider = other.TranslationProvider;
      _Enabled = other.Enabled;
      _ProviderPenalty = other.ProviderPenalty;
      _SearchMode = other.SearchMode;
      _Update = other.Update;
    }

    private ITranslationProvider _TranslationProvider;
    public ITranslationProvider TranslationProvider
    {
      get { return _TranslationProvider; }
      set { _TranslationProvider = value; OnPropertyChanged("TranslationProvider"); }
    }

    private int _ProviderPenalty;
    [DataMember]
    public int ProviderPenalty
    {
      get { return _ProviderPenalty; }
      set { _ProviderPenalty = value; OnPropertyChanged("ProviderPenalty"); }
    }

    private CascadeSearchInclusionMode _SearchMode;
    [DataMember]
    public CascadeSearchInclusionMode SearchMode
    {
      get { return _SearchMode; }
      set { _SearchMode = value; OnPropertyChanged("SearchMode"); }
    }

    private bool _Update = false;
    [DataMember]
    public bool Update
    {
      get { return _Update; }
      set { _Update = value; OnPropertyChanged("Update"); }
    }

    private bool _Enabled = true;
    [DataMember]
    public bool Enabled
    {
      get { return _Enabled; }
      set { _Enabled = value; OnPropertyChanged("Enabled"); }
    }

    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Raised on every set, even when the new value equals the old one.
    /// </summary>
    private void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Requires the exact same runtime type, so a subclass instance never equals a base instance.
    /// After that, only the providers are compared.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() != GetType())
      {
        return false;
      }

      TranslationProviderCascadeEntry entry = obj as TranslationProviderCascadeEntry;
      if (entry == null)
      {
        return false;
      }
      
      return entry.TranslationProvider.Equals(TranslationProvider); 
    }

    /// <summary>
    /// Consistent with Equals, because both use only the provider.
    /// </summary>
    public override int GetHashCode()
    {
      return TranslationProvider.GetHashCode();
    }
  }
}
