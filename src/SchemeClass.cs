/*
 * Plain data holders with no behaviour of their own: record classes for schemes, their classic and
 * type groupings, and orders, each paired with a list class that holds a currentPage number, a
 * List of those records and a total count. Nothing here checks values or ties records together, so
 * classicId, typeId, schemeId and userId are plain ints with no link enforced.
 */
using System;
using System.Collections.Generic;

namespace ZenteVan
{
   public class SchemeClass
    {
        public int id { get; set; }
        public string name { get; set; }
        public string author { get; set; }
        public int classicId { get; set; }
        public string attachFiles { get; set; }
        public DateTime createdAt { get; set; }
        /// <summary>
        /// deletedAt is a non-nullable DateTime, so an object that never has it set holds
        /// DateTime.MinValue, not an empty value.
        /// </summary>
        public DateTime deletedAt { get; set; }
        /// <summary>
        /// Prices are float here, but SpOrderClass keeps its prices as strings, so moving a price
        /// between the two needs an explicit parse or format.
        /// </summary>
        public float newPrice { get; set; }
        public float oldPrice { get; set; }
        public string previewFiles { get; set; }
        public string remark { get; set; }
        public int status { get; set; }
        public int downloadCount { get; set; }
        public string summary { get; set; }
        public int typeId { get; set; }
        public DateTime updatedAt { get; set; }
    }

    public class SchemeClassicClass
    {
        public DateTime createdAt { get; set; }
        public DateTime deletedAt { get; set; }
        public int fullId { get; set; }
        public int id { get; set; }
        public string name { get; set; }
        public string remark { get; set; }
        public int status { get; set; }
        public DateTime updatedAt { get; set; }
    }

    /// <summary>
    /// list stays null until it is assigned, and total is a separate int that is not kept in step
    /// with list.Count.
    /// </summary>
    public class SchemeClassicList
    {
        public int currentPage { get; set; }
        public List<SchemeClassicClass> list { get; set; }
        public int total { get; set; }
    }

    public class SchemeList
    {
        public int currentPage { get; set; }
        public List<SchemeClass> list { get; set; }
        public int total { get; set; }
    }

    /// <summary>
    /// The members match SchemeClassicClass one for one, but it is a distinct type, so neither can
    /// be assigned to the other.
    /// </summary>
    public class SchemeTypeClass
    {
        public DateTime createdAt { get; set; }
        public DateTime deletedAt { get; set; }
        public int fullId { get; set; }
        public int id { get; set; }
        public string name { get; set; }
        public string remark { get; set; }
        public int status { get; set; }
        public DateTime updatedAt { get; set; }
    }

    public class SchemeTypeList
    {
        public int currentPage { get; set; }
        public List<SchemeTypeClass> list { get; set; }
        public int total { get; set; }
    }

    /// <summary>
    /// Every date, price and flag in an order is a string that callers must parse; only id,
    /// schemeId and userId are ints.
    /// </summary>
    public class SpOrderClass
    {
        public string attachFiles { get; set; }
        public string createdAt { get; set; }
        public int id { get; set; }
        public string isPaid { get; set; }
        public string isReturn { get; set; }
        public string name { get; set; }
        public string newPrice { get; set; }
        public string oldPrice { get; set; }
        public string payTime { get; set; }
        public string previewFiles { get; set; }
        public string price { get; set; }
        public string remark { get; set; }
        public string returnTime { get; set; }
        public int schemeId { get; set; }
        public string status { get; set; }
        public string summary { get; set; }
        public int userId { get; set; }
    }

    public class SpOrderList
    {
        public int currentPage { get; set; }
        public List<SpOrderClass> list { get; set; }
        public int total { get; set; }
    }
}
