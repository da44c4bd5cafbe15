/*
 * Holds six integer penalty values and one flag, each exposed as a property that XmlSerializer
 * writes as an XML attribute. Every setter stores the value and raises Changed only when the new
 * value differs from the stored one, so subscribers hear about real edits alone. Equals compares
 * all seven stored values, and Clone produces a shallow copy. A second class derives from
 * ProjectFilterSettingsType and adds nothing of its own.
 */
namespace Drarovex.Groupware.DataObjects {
    
    
    /// <summary>
    /// Instances can be bound to listeners through Changed, compared by value through Equals, and
    /// duplicated through Clone.
    /// </summary>
    public class TranslationMemorySettingsTranslationMemoryOptionsPenalties : System.ICloneable {
        
        private int _formatting;
        
        private int _attribute;
        
        private int _placeable;
        
        private int _alignment;
        
        private int _machineTranslation;
        
        private int _multipleTranslations;
        
        private bool _applyPlaceablePenaltyOnSourceTagDifference;
        
        private System.EventHandler _childChangedEventHandler;

        [System.Xml.Serialization.XmlAttribute()]
        public int Formatting {
            get {
                return this._formatting;
            }
            set {
                // The comparison keeps repeated assignments quiet. For example, setting Formatting
                // from 0 to 5 stores 5 and raises Changed once, while setting it to 5 again leaves
                // the field untouched and raises nothing. The other six setters follow the same
                // pattern.
                if ((this._formatting.Equals(value) != true)) {
                    this._formatting = value;
                    this.OnChanged();
                }
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public int Attribute {
            get {
                return this._attribute;
            }
            set {
                if ((this._attribute.Equals(value) != true)) {
                    this._attribute = value;
                    this.OnChanged();
                }
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public int Placeable {
            get {
                return this._placeable;
            }
            set {
                if ((this._placeable.Equals(value) != true)) {
                    this._placeable = value;
                    this.OnChanged();
                }
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public int Alignment {
            get {
                return this._alignment;
            }
            set {
                if ((this._alignment.Equals(value) != true)) {
                    this._alignment = value;
                    this.OnChanged();
                }
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public int MachineTranslation {
            get {
                return this._machineTranslation;
            }
            set {
                if ((this._machineTranslation.Equals(value) != true)) {
                    this._machineTranslation = value;
                    this.OnChanged();
                }
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public int MultipleTranslations {
            get {
                return this._multipleTranslations;
            }
            set {
                if ((this._multipleTranslations.Equals(value) != true)) {
                    this._multipleTranslations = value;
                    this.OnChanged();
                }
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public bool ApplyPlaceablePenaltyOnSourceTagDifference {
            get {
                return this._applyPlaceablePenaltyOnSourceTagDifference;
            }
            set {
                if ((this._applyPlaceablePenaltyOnSourceTagDifference.Equals(value) != true)) {
                    this._applyPlaceablePenaltyOnSourceTagDifference = value;
                    this.OnChanged();
                }
            }
        }

        private System.EventHandler ChildChangedEventHandler {
            get {
                if ((this._childChangedEventHandler == null)) {
                    this._childChangedEventHandler = new System.EventHandler(this.ChildChanged);
                }
                return this._childChangedEventHandler;
            }
        }

        /// <summary>
        /// Raised after the backing field has already been updated, so a handler reading the
        /// property sees the new value. The sender is this instance and the arguments are
        /// EventArgs.Empty.
        /// </summary>
        public event System.EventHandler Changed;

        public override bool Equals(object obj) {
            Drarovex.Groupware.DataObjects.TranslationMemorySettingsTranslationMemoryOptionsPenalties eq_obj = ((Drarovex.Groupware.DataObjects.TranslationMemorySettingsTranslationMemoryOptionsPenalties)(obj));
            // Two instances are equal only when all six integers and the flag match. Subscribers
            // to Changed play no part in the comparison.
            return (this._applyPlaceablePenaltyOnSourceTagDifference.Equals(eq_obj._applyPlaceablePenaltyOnSourceTagDifference) && (this._multipleTranslations.Equals(eq_obj._multipleTranslations) && (this._machineTranslation.Equals(eq_obj._machineTranslation) && (this._alignment.Equals(eq_obj._alignment) && (this._placeable.Equals(eq_obj._placeable) && (this._attribute.Equals(eq_obj._attribute) && this._formatting.Equals(eq_obj._formatting)))))));
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public virtual object Clone() {
            // MemberwiseClone copies every field, including the delegate behind Changed. The clone
            // therefore starts with the same subscribers as the source, and later property changes
            // on the clone notify those same handlers.
            return ((Drarovex.Groupware.DataObjects.TranslationMemorySettingsTranslationMemoryOptionsPenalties)(this.MemberwiseClone()));
        }

        protected virtual void OnChanged() {
            // With no subscribers the delegate is null, so a change updates the field and nothing
            // else happens.
            if ((this.Changed != null)) {
                this.Changed(this, System.EventArgs.Empty);
            }
        }

        private void ChildChanged(object sender, System.EventArgs e) {
            this.OnChanged();
        }
    }
    
    /// <summary>
    /// Declares no members of its own. Everything it exposes, including its serialization shape,
    /// comes from ProjectFilterSettingsType, so changes to that base type carry through here.
    /// </summary>
    public class TranslationMemorySettingsFilterSettings : Drarovex.Groupware.DataObjects.ProjectFilterSettingsType {
    }
}
