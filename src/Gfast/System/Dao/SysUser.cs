/*
 * Defines data shapes for users and login: a full user record with its page wrapper, a login
 * request, and a login response. The response bundles a reduced user view, a token, a menu tree
 * and permission strings. The types hold values only and contain no logic.
 */
using System;
using System.Collections.Generic;

namespace ZenteVan.Gfast.System.Dao
{
    public class SysUserClass
    {
        public ulong Id { get; set; }
        public string UserName { get; set; }
        public string Mobile { get; set; }
        public string UserNickname { get; set; }
        public int Birthday { get; set; }
        public string UserPassword { get; set; }
        public string UserSalt { get; set; }
        public uint UserStatus { get; set; }
        public string UserEmail { get; set; }
        public int Sex { get; set; }
        public string Avatar { get; set; }
        public ulong DeptId { get; set; }
        public string Remark { get; set; }
        public int IsAdmin { get; set; }
        public string Address { get; set; }
        public string Describe { get; set; }
        public string LastLoginIp { get; set; }
        /// <summary>
        /// These four timestamps are nullable, so missing values can be null rather than
        /// DateTime.MinValue, unlike the non-nullable CreatedAt on payment records.
        /// </summary>
        public DateTime? LastLoginTime { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }

    public class SysUserList
    {
        public int currentPage { get; set; }
        public List<SysUserClass> list { get; set; }
        public int total { get; set; }
    }

    public class UserLoginReq
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string VerifyCode { get; set; }
        public string VerifyKey { get; set; }
    }

    public class UserLoginRes
    {
        public LoginUserRes UserInfo { get; set; }
        public string Token { get; set; }
        public List<UserMenus> MenuList { get; set; }
        public List<string> Permissions { get; set; }
    }

    /// <summary>
    /// Recursive node of the menu tree: each node wraps one UserMenu and its own child nodes, and a
    /// leaf may have an empty or null Children list.
    /// </summary>
    public class UserMenus
    {
        public UserMenu UserMenu { get; set; }
        public List<UserMenus> Children { get; set; }
    }

    /// <summary>
    /// Subset of SysUserClass sent back after login, leaving out password, salt and other account
    /// fields.
    /// </summary>
    public class LoginUserRes
    {
        public ulong Id { get; set; }
        public string UserName { get; set; }
        public string UserNickname { get; set; }
        public string Mobile { get; set; }
        public string Avatar { get; set; }
    }

    /// <summary>
    /// Single menu entry with no children of its own; nesting is expressed only through UserMenus.
    /// </summary>
    public class UserMenu
    {
        public ulong Id { get; set; }
        public ulong Pid { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Path { get; set; }
    }
}
