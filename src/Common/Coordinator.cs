using System;

namespace VeldaTec.Framework.Common
{
    /// <summary>
    /// 项目内各种数据的标识生成器
    /// </summary>
    public static class Coordinator
    {
        /// <summary>
        /// 生成新的GUID
        /// </summary>
        public static Guid NewGuid()
        {
            // Every call returns a new random GUID; nothing is cached.
            return Guid.NewGuid();
        }
    }
}
