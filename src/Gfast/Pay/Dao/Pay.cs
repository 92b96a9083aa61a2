/*
 * Holds plain data shapes for payment records. Each record carries the payer and pay type as raw
 * string identifiers and also as optional nested objects, along with order, amount and status
 * fields. A separate wrapper holds one page of records; none of these types contain logic.
 */
using ZenteVan.Gfast.System.Dao;
using System;
using System.Collections.Generic;

namespace ZenteVan.Gfast.Pay.Dao
{
    class Pay
    { }

    /// <summary>
    /// Linked user summary attached to a payment record; its Id is a ulong, the same type as
    /// SysUserClass.Id, while the record's own PayerId is a string.
    /// </summary>
    public class LinkedPayRecordSysUser
    {
        public ulong Id { get; set; }
        public string UserName { get; set; }

    }

    public class LinkedPayRecordPayType
    {
        public uint Id { get; set; }
        public string Name { get; set; }

    }

    public class PayRecordClass
    {
        public uint Id { get; set; }
        public string PayerId { get; set; }
        /// <summary>
        /// Nested view of the payer; nothing in these types fills it or keeps it in step with
        /// PayerId.
        /// </summary>
        public LinkedPayRecordSysUser LinkedPayerId { get; set; }
        public string PayTypeId { get; set; }
        public LinkedPayRecordPayType LinkedPayTypeId { get; set; }
        public string PayerName { get; set; }
        public string GoodsId { get; set; }
        public uint GoodsCount { get; set; }
        public float GoodsPrice { get; set; }
        public string Appid { get; set; }
        public string Mchid { get; set; }
        public string Description { get; set; }
        public string OutTradeNo { get; set; }
        public DateTime TimeExpire { get; set; }
        public string Attach { get; set; }
        public string NotifyUrl { get; set; }
        public string GoodsTag { get; set; }
        public string LimitPay { get; set; }
        public string SupportFapiao { get; set; }
        public string AmountCurrency { get; set; }
        public uint AmountTotal { get; set; }
        public string Detail { get; set; }
        public string SettleInfo { get; set; }
        public string SceneInfo { get; set; }
        public string Remark { get; set; }
        public DateTime CreatedAt { get; set; }
        public int Status { get; set; }
    }

    /// <summary>
    /// One page of payment records: currentPage and total are stored as given, and list holds only
    /// the current page's records.
    /// </summary>
    public class PayRecordList
    {
        public int currentPage { get; set; }
        public List<PayRecordClass> list { get; set; }
        public int total { get; set; }
    }
}
