/*
 * Holds a named tolerance value, a default flag and a list of part values, mapped for
 * XmlSerializer. Name, Value and IsDefault become XML attributes, and each part value becomes a
 * PartValue element. The empty constructor is the one the serializer uses.
 */
using System;
using System.Xml.Serialization;

namespace MC34063_Universal_Calculator
{
  public class TolValue
  {
    private String _name;
    private Double _value;
    private bool _isDefault;
    private Double[] _partvalues;

    public TolValue()
    {
    }
    
    public TolValue(String name, Double value)
    {
      _name = name;
      _value = value;
    }

    [XmlAttribute]
    public String Name
    {
      get { return _name; }
      set { _name = value; }
    }
    [XmlAttribute]
    public Double Value
    {
      get { return _value; }
      set { _value = value; }
    }
    [XmlAttribute]
    public bool IsDefault
    {
      get { return _isDefault; }
      set { _isDefault = value; }
    }
    [XmlElement("PartValue")]
    public Double[] PartValues
    {
      get { return _partvalues; }
      set { _partvalues = value; }
    }

    public override String ToString()
    {
      String other;
      WPFLocalizeExtension.Extensions.LocTextExtension locOtherText = new WPFLocalizeExtension.Extensions.LocTextExtension("MC34063_Universal_Calculator:Global:Andere");
      locOtherText.ResolveLocalizedValue(out other);
      // The entry whose name matches the text resolved for the Global:Andere key shows its name
      // only. Every other entry shows the name, a tab and the value with one decimal and a percent
      // sign, so a Value of 5 prints as 5.0%.
      if (this._name == other)
        return this._name;
      else
        return this._name + "\t" + this._value.ToString("F1") + "%";
    }
  }
}
