/*
 * Holds plain data shapes for product version entries and for one page of them, with property
 * names in lower camel case.
 */
using ZenteVan.Gfast.System.Dao;
using System;
using System.Collections.Generic;

namespace ZenteVan.Gfast.SysProductVersion.Dao
{
    public class SysProductVersionClass
    {
        public int id { get; set; }
        public string productName { get; set; }
        public string productVersion { get; set; }
        /// <summary>
        /// expireDate and isEnabled are strings, not date or bool types, so no parsing or
        /// validation happens here.
        /// </summary>
        public string expireDate { get; set; }
        public string isEnabled { get; set; }
        public string remark { get; set; }
        public DateTime createdAt { get; set; }
        public int downloadCount { get; set; }
        public DateTime updatedAt { get; set; }
        public DateTime deletedAt { get; set; }
        public string attachFiles { get; set; }
    }

    public class SysProductVersionList
    {
        public int currentPage { get; set; }
        public List<SysProductVersionClass> list { get; set; }
        public int total { get; set; }
    }
}
