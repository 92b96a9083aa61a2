using Microsoft.Win32;
namespace ZenteVan
{
    /// <summary>
    /// 注册表工具类
    /// </summary>
    public static class RegistryUtil
    {
        /// <summary>
        /// 读取列表中的键名对应的值
        /// </summary>
        /// <param name="key">注册表节点</param>
        /// <param name="name">节点值名称</param>
        /// <returns>节点值的值</returns>
        public static string ReadRegistryValue(this RegistryKey key, string name)
        {
            // Returns null when the key is null, the value is missing, or the value is null, so
            // callers cannot tell these cases apart.
            return key?.GetValue(name)?.ToString();
        }

        /// <summary>
        /// 写入键值
        /// </summary>
        /// <param name="key">注册表节点</param>
        /// <param name="name">节点值名称</param>
        /// <param name="value">节点值的值</param>
        public static void WriteRegistryValue(this RegistryKey key, string name, string value)
        {
            // SetValue with a string stores it as a registry string value and replaces any
            // existing value of that name.
            key.SetValue(name, value);
        }

        /// <summary>
        /// 删除键值
        /// </summary>
        /// <param name="key">注册表节点</param>
        /// <param name="name">节点值名称</param>
        public static void DeleteRegistryValue(this RegistryKey key, string name)
        {
            // DeleteValue throws when the value does not exist.
            key.DeleteValue(name);
        }

        /// <summary>
        /// 获取注册表键值
        /// </summary>
        /// <param name="name">节点名称</param>
        /// <param name="reg_path">注册表路径</param>
        /// <returns>Null的时候说明取值出现了问题，不能继续后面的操作，切记切记切记！</returns>
        internal static string GetRegistryValue(string name, string reg_path)
        {
            // Always reads the 64-bit view of the current user hive; OpenKey returns null if the
            // path does not exist, and then null is returned. Both keys are closed after the read.
            using (var baseKey = RegistryUtil.OpenCurrentUser64Key())
            using (var key = baseKey.OpenKey(reg_path))
                return key?.ReadRegistryValue(name);
        }

        /// <summary>
        /// 设置注册表
        /// </summary>
        /// <param name="name">节点名称</param>
        /// <param name="value">节点值</param>
        /// <param name="reg_path">注册表路径</param>
        internal static void SetRegistryValue(string name, string value, string reg_path)
        {
            // Writes through the default view of the current user hive, while the read above uses
            // the 64-bit view, so a 32-bit process may write where the read does not look.
            using (var key = RegistryUtil.CreateRegistryCurrentUserKey(reg_path))
                key?.WriteRegistryValue(name, value);
        }

        #region 创建注册表键
        /// <summary>
        /// 创建注册表节点
        /// </summary>
        /// <param name="keyPath">注册表路径</param>
        /// <param name="parentKey">父节点</param>
        /// <returns></returns>
        public static RegistryKey CreateRegistryKey(string keyPath, RegistryKey parentKey)
        {
            // CreateSubKey opens the key if it already exists and creates it, with any missing
            // parents, otherwise.
            return parentKey?.CreateSubKey(keyPath);
        }

        /// <summary>
        /// 创建注册表节点
        /// </summary>
        /// <param name="keyPath">注册表路径</param>
        /// <returns></returns>
        public static RegistryKey CreateRegistryLocalMachine64Key(string keyPath)
        {
            return Microsoft.Win32.Registry.LocalMachine.CreateSubKey(keyPath);
        }

        /// <summary>
        /// 创建注册表节点
        /// </summary>
        /// <param name="keyPath">注册表路径</param>
        /// <returns></returns>
        public static RegistryKey CreateRegistryClassesRootKey(string keyPath)
        {
            return Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(keyPath);
        }

        /// <summary>
        /// 创建注册表节点
        /// </summary>
        /// <param name="keyPath">注册表路径</param>
        /// <returns></returns>
        public static RegistryKey CreateRegistryCurrentConfigKey(string keyPath)
        {
            return Microsoft.Win32.Registry.CurrentConfig.CreateSubKey(keyPath);
        }

        /// <summary>
        /// 创建注册表节点
        /// </summary>
        /// <param name="keyPath">注册表路径</param>
        /// <returns></returns>
        public static RegistryKey CreateRegistryCurrentUserKey(string keyPath)
        {
            return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath);
        }

        /// <summary>
        /// 创建注册表节点
        /// </summary>
        /// <param name="keyPath">注册表路径</param>
        /// <returns></returns>
        public static RegistryKey CreateRegistryPerformanceDataKey(string keyPath)
        {
            return Microsoft.Win32.Registry.PerformanceData.CreateSubKey(keyPath);
        }

        /// <summary>
        /// 创建注册表节点
        /// </summary>
        /// <param name="keyPath">注册表路径</param>
        /// <returns></returns>
        public static RegistryKey CreateRegistryUsersKey(string keyPath)
        {
            return Microsoft.Win32.Registry.Users.CreateSubKey(keyPath);
        }
        #endregion

        #region 打开或创建64位的注册表键值

        /// <summary>
        /// 打开或创建64位的注册表键值
        /// 注册表 HKEY_LOCAL_MACHINE 键
        /// </summary>
        /// <returns>返回具体键值</returns>
        public static RegistryKey OpenLocalMachine64Key()
        {
            // The view flag selects the 64-bit or 32-bit registry even when the process itself has
            // the other bitness.
            return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
        }

        /// <summary>
        /// 打开或创建32位的注册表键值
        /// 注册表 HKEY_LOCAL_MACHINE 键
        /// </summary>
        /// <returns>返回具体键值</returns>
        public static RegistryKey OpenLocalMachine32Key()
        {
            return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
        }

        /// <summary>
        /// 打开或创建64位的注册表键值
        /// 注册表 HKEY_CURRENT_USER 键
        /// </summary>
        /// <returns>返回具体键值</returns>
        public static RegistryKey OpenCurrentUser64Key()
        {
            return RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
        }

        /// <summary>
        /// 打开或创建32位的注册表键值
        /// 注册表 HKEY_CURRENT_USER 键
        /// </summary>
        /// <returns>返回具体键值</returns>
        public static RegistryKey OpenCurrentUser32Key()
        {
            return RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
        }
        #endregion

        #region 打开或创建指定路径下的注册表键值

        /// <summary>
        /// 打开或创建指定路径下的注册表键值
        /// </summary>
        /// <param name="rootKey">注册表节点</param>
        /// <param name="keyPath">注册表路径</param>
        /// <returns>返回具体键值</returns>
        public static RegistryKey OpenKey(this RegistryKey rootKey, string keyPath)
        {
            // Opens for writing; returns null rather than creating the key when the path is
            // absent.
            return rootKey.OpenSubKey(keyPath, true);
        }
        #endregion
    }
}
