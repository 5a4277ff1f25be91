// Stand-in for the third-party FormsUtils property-grid helpers (PropertiesDeluxeTypeConverter,
// GlobalizedPropertyAttribute, PropertyOrderAttribute): a small working replacement written from
// the MinoNex callers. Properties come from the control's own descriptor (so its filter applies) and
// are ordered by PropertyOrder; Category, DisplayName and Description come from the Globalized ids
// when a translation is found, else from the property.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace FormsUtils
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class GlobalizedPropertyAttribute : Attribute
    {
        public string CategoryId { get; set; }
        public string DisplayNameId { get; set; }
        public string DescriptionId { get; set; }

        public GlobalizedPropertyAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PropertyOrderAttribute : Attribute
    {
        public int Order { get; private set; }

        public PropertyOrderAttribute(int order)
        {
            Order = order;
        }
    }

    public class PropertiesDeluxeTypeConverter : TypeConverter
    {
        static readonly Dictionary<Assembly, ResourceManager> m_Managers = new Dictionary<Assembly, ResourceManager>();

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(value, attributes);
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor pd in props)
                list.Add(pd);

            list.Sort(delegate(PropertyDescriptor a, PropertyDescriptor b)
            {
                int oa = OrderOf(a), ob = OrderOf(b);
                if (oa != ob)
                    return oa.CompareTo(ob);
                return string.Compare(a.Name, b.Name, StringComparison.Ordinal);
            });

            PropertyDescriptor[] result = new PropertyDescriptor[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                GlobalizedPropertyAttribute g = (GlobalizedPropertyAttribute)list[i].Attributes[typeof(GlobalizedPropertyAttribute)];
                result[i] = g == null ? list[i] : new GlobalizedPropertyDescriptor(list[i], g, ManagerFor(value));
            }
            return new PropertyDescriptorCollection(result);
        }

        static int OrderOf(PropertyDescriptor pd)
        {
            PropertyOrderAttribute o = (PropertyOrderAttribute)pd.Attributes[typeof(PropertyOrderAttribute)];
            return o == null ? int.MaxValue : o.Order;
        }

        // The "<Assembly>.Properties.Resources" table of the component's assembly, when it has one.
        static ResourceManager ManagerFor(object value)
        {
            if (value == null)
                return null;
            Assembly asm = value.GetType().Assembly;
            lock (m_Managers)
            {
                ResourceManager rm;
                if (!m_Managers.TryGetValue(asm, out rm))
                {
                    string name = asm.GetName().Name + ".Properties.Resources";
                    if (Array.IndexOf(asm.GetManifestResourceNames(), name + ".resources") >= 0)
                        rm = new ResourceManager(name, asm);
                    m_Managers[asm] = rm;
                }
                return rm;
            }
        }

        class GlobalizedPropertyDescriptor : PropertyDescriptor
        {
            readonly PropertyDescriptor m_Base;
            readonly GlobalizedPropertyAttribute m_Ids;
            readonly ResourceManager m_Resources;

            public GlobalizedPropertyDescriptor(PropertyDescriptor basePd, GlobalizedPropertyAttribute ids, ResourceManager resources)
                : base(basePd)
            {
                m_Base = basePd;
                m_Ids = ids;
                m_Resources = resources;
            }

            string Translate(string id, string fallback)
            {
                if (m_Resources == null || string.IsNullOrEmpty(id))
                    return fallback;
                try
                {
                    string s = m_Resources.GetString(id);
                    return string.IsNullOrEmpty(s) ? fallback : s;
                }
                catch (Exception)
                {
                    return fallback;
                }
            }

            public override string Category { get { return Translate(m_Ids.CategoryId, m_Base.Category); } }
            public override string DisplayName { get { return Translate(m_Ids.DisplayNameId, m_Base.DisplayName); } }
            public override string Description { get { return Translate(m_Ids.DescriptionId, m_Base.Description); } }

            public override Type ComponentType { get { return m_Base.ComponentType; } }
            public override bool IsReadOnly { get { return m_Base.IsReadOnly; } }
            public override Type PropertyType { get { return m_Base.PropertyType; } }
            public override bool CanResetValue(object component) { return m_Base.CanResetValue(component); }
            public override object GetValue(object component) { return m_Base.GetValue(component); }
            public override void ResetValue(object component) { m_Base.ResetValue(component); }
            public override void SetValue(object component, object value) { m_Base.SetValue(component, value); }
            public override bool ShouldSerializeValue(object component) { return m_Base.ShouldSerializeValue(component); }
        }
    }
}
