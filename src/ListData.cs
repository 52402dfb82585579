/*
 * Holds plain list metadata, with ListData gathering fields, views and list settings, FieldData
 * describing one field and ViewData one view. Every member is a settable property over a private
 * field with no checks, so reference members stay null and Guid members stay Guid.Empty until
 * assigned. Two view types exist. The top-level ViewData carries view fields, query and URL, while
 * ListData.ViewData carries only ID, name, default flag and URL.
 */
using System;
using System.Collections.Generic;

namespace ListItemEditor
{
    public class FieldData
    {
        private string name;
        
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        private string displayName;

        public string DisplayName
        {
            get { return this.displayName; }
            set { this.displayName = value; }
        }
        private string type;

        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        /// <summary>
        /// Null unless assigned, so callers must create the list before adding to it.
        /// </summary>
        private List<string> fieldRefs;

        public List<string> FieldRefs
        {
            get { return this.fieldRefs; }
            set { this.fieldRefs = value; }
        }
        /// <summary>
        /// Type holds a string and FieldType a typed value. Nothing here keeps the two in step, so
        /// each must be set separately.
        /// </summary>
        private FieldType fieldType;

        public FieldType FieldType
        {
            get { return this.fieldType; }
            set { this.fieldType = value; }
        }
        private string lookupList;

        public string LookupList
        {
            get { return this.lookupList; }
            set { this.lookupList = value; }
        }

        private string lookupField;

        public string LookupField
        {
            get { return this.lookupField; }
            set { this.lookupField = value; }
        }

        /// <summary>
        /// ColName is stored apart from Name and DisplayName, and nothing here derives one from
        /// another.
        /// </summary>
        private string colName;

        public string ColName
        {
            get { return this.colName; }
            set { this.colName = value; }
        }

    }

    public class ViewData
    {
        private Guid id;

        public Guid ID
        {
            get { return this.id; }
            set { this.id = value; }
        }
        private string name;

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        private List<string> viewFields;

        public List<string> ViewFields
        {
            get { return this.viewFields; }
            set { this.viewFields = value; }
        }

        private string query;

        public string Query
        {
            get { return this.query; }
            set { this.query = value; }
        }

        /// <summary>
        /// Nothing here ensures that only one view in a list has Default set.
        /// </summary>
        private bool defaultView;

        public bool Default
        {
            get { return this.defaultView; }
            set { this.defaultView = value; }
        }

        private string viewUrl;

        public string ViewUrl
        {
            get { return this.viewUrl; }
            set { this.viewUrl = value; }
        }
    }

    public class ListData
    {
        private string name;

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        private Guid id;

        public Guid ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        private bool isDocLib;

        public bool IsDocLib
        {
            get { return this.isDocLib; }
            set { this.isDocLib = value; }
        }

        private List<FieldData> fields;

        public List<FieldData> Fields
        {
            get { return this.fields; }
            set { this.fields = value; }
        }
        /// <summary>
        /// Inside ListData the name ViewData resolves to the nested ListData.ViewData. Views and
        /// DefaultView therefore hold that slimmer type, not the top-level ViewData with ViewFields
        /// and Query.
        /// </summary>
        private List<ViewData> views;

        public List<ViewData> Views
        {
            get { return this.views; }
            set { this.views = value; }
        }
        /// <summary>
        /// Not linked to the Views list or to any view's Default flag, so it must be set on its
        /// own.
        /// </summary>
        private ViewData defaultView;

        public ViewData DefaultView
        {
            get { return this.defaultView; }
            set { this.defaultView = value; }
        }


        private string rootFolder;

        public string RootFolder
        {
            get { return this.rootFolder; }
            set { this.rootFolder = value; }
        }

        /// <summary>
        /// Code outside ListData must write ListData.ViewData to reach this type, because plain
        /// ViewData there names the top-level class.
        /// </summary>
        public class ViewData
        {            

            private Guid id;
            public Guid ID
            {
                get { return this.id; }
                set { this.id = value; }
            }
            private string name;
            public string Name
            {
                get { return this.name; }
                set { this.name = value; }
            }

            private bool defaultView;
            public bool Default
            {
                get { return this.defaultView; }
                set { this.defaultView = value; }
            }

            private string url;
            public string Url
            {
                get { return this.url; }
                set { this.url = value; }
            }

        }
    }
}
