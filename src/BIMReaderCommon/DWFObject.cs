using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using ProtoBuf;

namespace BIMReaderCommon
{
    /// <summary>
    /// One object of the building model, with its own properties, the inherited totals of the
    /// properties below it, and its children.
    /// </summary>
    [ProtoContract]
    public class DWFObject
    {
        private string alias;

        private DWFObject()
        {
            this.Properties = new List<DWFProperty>();
            this.ChildProperties = new List<DWFProperty>();
            this.Childrens = new ChildCollection(this);
        }

        public DWFObject(string id, string label, int propertyCount)
        {
            this.Id = id;
            this.Label = label;
            this.Properties = new List<DWFProperty>(propertyCount);
            this.ChildProperties = new List<DWFProperty>();
            this.Childrens = new ChildCollection(this);
        }

        /// <summary>
        /// Reads an element written by ToXml; its children are not read here.
        /// </summary>
        public DWFObject(XmlNode node) : this()
        {
            this.Id = Attribute(node, "id");
            this.Label = Attribute(node, "label");
            this.alias = node.Attributes["alias"] == null ? null : node.Attributes["alias"].Value;
            this.DesignReviewId = Attribute(node, "designreviewid");
            this.State = (DwfState)int.Parse(Attribute(node, "state"), CultureInfo.InvariantCulture);
            ReadProperties(node.ChildNodes[0], this.Properties, false);
            ReadProperties(node.ChildNodes[1], this.ChildProperties, true);
        }

        public event EventHandler PropertyValueChanged;

        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public string Label { get; set; }

        /// <summary>
        /// The name the user gives the object; the label until one is given.
        /// </summary>
        public string Alias
        {
            get { return string.IsNullOrEmpty(this.alias) ? this.Label : this.alias; }
            set
            {
                if (this.alias != value)
                {
                    this.alias = value;
                    this.RaisePropertyValueChanged();
                }
            }
        }

        [ProtoMember(4)]
        public string DesignReviewId { get; set; }

        public DwfState State { get; set; }

        public DWFObject Parent { get; private set; }

        /// <summary>
        /// Adding a child sets its Parent; removing it clears it.
        /// </summary>
        [ProtoMember(8)]
        public IList<DWFObject> Childrens { get; private set; }

        [ProtoMember(6)]
        public IList<DWFProperty> Properties { get; private set; }

        /// <summary>
        /// One inherited property per property name found below this object, holding the total.
        /// </summary>
        [ProtoMember(7)]
        public IList<DWFProperty> ChildProperties { get; private set; }

        /// <summary>
        /// True when an object below this one, not hidden, has a property to display.
        /// </summary>
        public bool HasDisplayableChildren
        {
            get { return this.Childrens.Any(child => child.State != DwfState.isHidden && (child.Properties.Any(p => p.ShouldBeDisplayed) || child.HasDisplayableChildren)); }
        }

        [ProtoMember(3)]
        private string AliasValue
        {
            get { return this.alias; }
            set { this.alias = value; }
        }

        [ProtoMember(5)]
        private int StateValue
        {
            get { return (int)this.State; }
            set { this.State = (DwfState)value; }
        }

        public DWFProperty NewProperty(string name, string displayType, string value, string category, string units)
        {
            var property = new DWFProperty(name, displayType, value, category, units) { Owner = this };
            this.Properties.Add(property);
            return property;
        }

        public DWFProperty FindProperty(string name)
        {
            return this.Properties.FirstOrDefault(property => property.Name == name);
        }

        public DWFProperty FindInheritedProperty(string name)
        {
            return this.ChildProperties.FirstOrDefault(property => property.Name == name);
        }

        /// <summary>
        /// Builds the inherited totals of this object and of every object below it. A child's own
        /// value counts when its type is not "Not displayed" and the child is not hidden; a child's
        /// inherited value counts when its type is not "Not displayed". An inherited property takes
        /// the display type and units of the first displayed property of that name below, or of
        /// the first one when none is displayed. Existing inherited properties are kept; with
        /// refresh they take that type and units again, and names no longer found are dropped.
        /// </summary>
        public void LoadObjectChildProperties(bool refresh)
        {
            var sources = new Dictionary<string, DWFProperty>();
            var names = new List<string>();
            var totals = new Dictionary<string, double>();
            foreach (var child in this.Childrens)
            {
                child.LoadObjectChildProperties(refresh);
                foreach (var property in child.Properties.Concat(child.ChildProperties))
                {
                    if (!sources.ContainsKey(property.Name))
                    {
                        sources.Add(property.Name, property);
                        names.Add(property.Name);
                        totals.Add(property.Name, 0);
                    }
                    else if (sources[property.Name].InternalType == DWFProperty.NotDisplayed && property.InternalType != DWFProperty.NotDisplayed)
                    {
                        sources[property.Name] = property;
                    }

                    if (property.InternalType != DWFProperty.NotDisplayed && (property.IsInherited || child.State != DwfState.isHidden))
                    {
                        totals[property.Name] += property.InternalValue;
                    }
                }
            }

            if (refresh)
            {
                foreach (var stale in this.ChildProperties.Where(property => !sources.ContainsKey(property.Name)).ToList())
                {
                    this.ChildProperties.Remove(stale);
                }
            }

            foreach (var name in names)
            {
                var source = sources[name];
                var inherited = this.FindInheritedProperty(name);
                if (inherited == null)
                {
                    inherited = new DWFProperty(name, source.InternalType, string.Empty, source.Category, source.Units) { IsInherited = true, Owner = this };
                    this.ChildProperties.Add(inherited);
                }
                else if (refresh)
                {
                    inherited.InternalType = source.InternalType;
                    inherited.Units = source.Units;
                }

                inherited.InternalValue = totals[name];
            }
        }

        /// <summary>
        /// Copies the object and its properties, without its children.
        /// </summary>
        public DWFObject Clone()
        {
            return this.Clone(false);
        }

        /// <summary>
        /// Copies the object and its properties, and with withChildren the whole subtree.
        /// </summary>
        public DWFObject Clone(bool withChildren)
        {
            var copy = new DWFObject
            {
                Id = this.Id,
                Label = this.Label,
                alias = this.alias,
                DesignReviewId = this.DesignReviewId,
                State = this.State
            };
            foreach (var property in this.Properties)
            {
                copy.Properties.Add(property.Clone(copy));
            }

            foreach (var property in this.ChildProperties)
            {
                copy.ChildProperties.Add(property.Clone(copy));
            }

            if (withChildren)
            {
                foreach (var child in this.Childrens)
                {
                    copy.Childrens.Add(child.Clone(true));
                }
            }

            return copy;
        }

        /// <summary>
        /// Writes the object as an element with two child elements, its properties and its
        /// inherited properties; the caller appends the children after them.
        /// </summary>
        public XmlNode ToXml(XmlDocument doc)
        {
            XmlElement element = doc.CreateElement("object");
            element.SetAttribute("id", this.Id ?? string.Empty);
            element.SetAttribute("label", this.Label ?? string.Empty);
            if (this.alias != null)
            {
                element.SetAttribute("alias", this.alias);
            }

            element.SetAttribute("designreviewid", this.DesignReviewId ?? string.Empty);
            element.SetAttribute("state", ((int)this.State).ToString(CultureInfo.InvariantCulture));
            element.AppendChild(WriteProperties(doc, "properties", this.Properties));
            element.AppendChild(WriteProperties(doc, "childproperties", this.ChildProperties));
            return element;
        }

        internal void RaisePropertyValueChanged()
        {
            this.PropertyValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private static string Attribute(XmlNode node, string name)
        {
            return node.Attributes[name] == null ? string.Empty : node.Attributes[name].Value;
        }

        private static double Number(XmlNode node, string name)
        {
            return double.Parse(Attribute(node, name), CultureInfo.InvariantCulture);
        }

        private static XmlNode WriteProperties(XmlDocument doc, string elementName, IEnumerable<DWFProperty> properties)
        {
            XmlElement list = doc.CreateElement(elementName);
            foreach (var property in properties)
            {
                XmlElement item = doc.CreateElement("property");
                item.SetAttribute("name", property.Name ?? string.Empty);
                item.SetAttribute("value", property.Value ?? string.Empty);
                item.SetAttribute("category", property.Category ?? string.Empty);
                item.SetAttribute("units", property.Units ?? string.Empty);
                item.SetAttribute("type", property.InternalType ?? string.Empty);
                item.SetAttribute("quantity", property.InternalValue.ToString("R", CultureInfo.InvariantCulture));
                item.SetAttribute("rate", property.InternalRate.ToString("R", CultureInfo.InvariantCulture));
                item.SetAttribute("markup", property.InternalMarkupPct.ToString("R", CultureInfo.InvariantCulture));
                list.AppendChild(item);
            }

            return list;
        }

        private void ReadProperties(XmlNode list, IList<DWFProperty> properties, bool inherited)
        {
            foreach (XmlNode item in list.ChildNodes)
            {
                properties.Add(new DWFProperty(Attribute(item, "name"), Attribute(item, "type"), Attribute(item, "value"), Attribute(item, "category"), Attribute(item, "units"))
                {
                    InternalValue = Number(item, "quantity"),
                    InternalRate = Number(item, "rate"),
                    InternalMarkupPct = Number(item, "markup"),
                    IsInherited = inherited,
                    Owner = this
                });
            }
        }

        [ProtoAfterDeserialization]
        private void AfterDeserialization()
        {
            foreach (var property in this.Properties.Concat(this.ChildProperties))
            {
                property.Owner = this;
            }
        }

        /// <summary>
        /// Keeps each child's Parent in step with the list it is in.
        /// </summary>
        private class ChildCollection : Collection<DWFObject>
        {
            private readonly DWFObject owner;

            public ChildCollection(DWFObject owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, DWFObject item)
            {
                base.InsertItem(index, item);
                item.Parent = this.owner;
            }

            protected override void SetItem(int index, DWFObject item)
            {
                this[index].Parent = null;
                base.SetItem(index, item);
                item.Parent = this.owner;
            }

            protected override void RemoveItem(int index)
            {
                this[index].Parent = null;
                base.RemoveItem(index);
            }

            protected override void ClearItems()
            {
                foreach (var child in this)
                {
                    child.Parent = null;
                }

                base.ClearItems();
            }
        }
    }
}
