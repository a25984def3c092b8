using System.Xml.Serialization;
using System.Collections.Generic;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class IPBModelConfigurations {
    
    private IPBModelConfiguration[] iPBModelConfigurationField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("IPBModelConfiguration")]
    public IPBModelConfiguration[] Configurations {
        get {
            return this.iPBModelConfigurationField;
        }
        set {
            this.iPBModelConfigurationField = value;
        }
    }


    public void AddConfiguration(IPBModelConfiguration configuration)
    {
        List<IPBModelConfiguration> lst = new List<IPBModelConfiguration>();
        if (Configurations != null)
        {
            lst.AddRange(Configurations);
        }
        lst.Add(configuration);
        Configurations = lst.ToArray();
    }


    public bool SerializeToFile(string filePath)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(IPBModelConfigurations));
        try
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            serializer.Serialize(ms, this);

            ms.Position = 0;

            using System.IO.FileStream outs = System.IO.File.Create(filePath);
            var buffer = ms.GetBuffer();
            outs.Write(buffer, 0, (int)ms.Length);
            outs.Flush();
            outs.Dispose();
            return true;
        }
        catch
        {
            return false;
        }
    }


    public static IPBModelConfigurations DeserializeFromFile(string filePath)
    {
        System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
        using System.IO.FileStream fs = fi.OpenRead();
        XmlSerializer s = new XmlSerializer(typeof(IPBModelConfigurations));
        IPBModelConfigurations model = (IPBModelConfigurations)s.Deserialize(fs);

        fs.Flush();
        fs.Close();
        return model;
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class IPBModelConfiguration {
    
    private IPBModelConfigurationComponentConfiguration[] componentConfigurationsField;
    
    private string modelNameField;
    
    private string modelVersionField;
    
    private string instrumentSerialNumField;
    
    private string instrumentDateOfManufField;
    
    private string instrumentFWVersionField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("ComponentConfiguration", IsNullable=false)]
    public IPBModelConfigurationComponentConfiguration[] ComponentConfigurations {
        get {
            return this.componentConfigurationsField;
        }
        set {
            this.componentConfigurationsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string modelName {
        get {
            return this.modelNameField;
        }
        set {
            this.modelNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string modelVersion {
        get {
            return this.modelVersionField;
        }
        set {
            this.modelVersionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string instrumentSerialNum {
        get {
            return this.instrumentSerialNumField;
        }
        set {
            this.instrumentSerialNumField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string instrumentDateOfManuf {
        get {
            return this.instrumentDateOfManufField;
        }
        set {
            this.instrumentDateOfManufField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string instrumentFWVersion {
        get {
            return this.instrumentFWVersionField;
        }
        set {
            this.instrumentFWVersionField = value;
        }
    }


    public bool SerializeToFile(string filePath)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(IPBModelConfiguration));
        try
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            serializer.Serialize(ms, this);

            ms.Position = 0;

            using System.IO.FileStream outs = System.IO.File.Create(filePath);
            var buffer = ms.GetBuffer();
            outs.Write(buffer, 0, (int)ms.Length);
            outs.Flush();
            outs.Dispose();
            return true;
        }
        catch
        {
            return false;
        }
    }


    public static IPBModelConfiguration DeserializeFromFile(string filePath)
    {
        System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
        using System.IO.FileStream fs = fi.OpenRead();
        XmlSerializer s = new XmlSerializer(typeof(IPBModelConfiguration));
        IPBModelConfiguration model = (IPBModelConfiguration)s.Deserialize(fs);

        fs.Flush();
        fs.Close();
        return model;
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class IPBModelConfigurationComponentConfiguration {
    
    private string typeField;
    
    private IPBModelConfigurationComponentConfigurationPart[] partsField;
    
    private string nameField;
    
    /// <remarks/>
    public string Type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("Part", IsNullable=false)]
    public IPBModelConfigurationComponentConfigurationPart[] Parts {
        get {
            return this.partsField;
        }
        set {
            this.partsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class IPBModelConfigurationComponentConfigurationPart {
    
    private string numberField;
    
    private string descriptionField;

    private string typeField;
    /// <remarks/>
    public string Number {
        get {
            return this.numberField;
        }
        set {
            this.numberField = value;
        }
    }

    /// <remarks/>
    public string Description 
    {
        get { return this.descriptionField; }
        set { this.descriptionField = value; }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string type
    {
        get { return this.typeField; }
        set { this.typeField = value; }
    }
}
