using System;
using System.Data.OleDb;
using System.Net.Sockets;
using Nova.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 工具信息
    /// </summary>
    [Serializable]
    public class ToolInfo
    {
        /// <summary>
        /// 工具描述名称
        /// </summary>
        public string ToolDespName = "";

        /// <summary>
        /// 工具所在路径
        /// </summary>
        public string ToolExePath = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public ToolInfo()
        {
        }
    }

    /// <summary>
    /// 插件工具信息
    /// </summary>
    [Serializable]
    public class PlugToolInfo
    {
        /// <summary>
        /// 工具名称
        /// </summary>
        public string PlugToolName = "";

        /// <summary>
        /// 工具所在路径
        /// </summary>
        public string PlugToolExePath = "";

        /// <summary>
        /// 工具Tag
        /// </summary>
        public string PlugToolTag = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public PlugToolInfo()
        {
        }
    }

    /// <summary>
    /// 皮肤文件信息
    /// </summary>
    [Serializable]
    public class SkinFileInfo
    {
        /// <summary>
        /// 皮肤文件名标签
        /// </summary>
        public string NameTag = "";

        /// <summary>
        /// 皮肤文件全名(包含路径)
        /// </summary>
        public string FullName = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public SkinFileInfo()
        {
        }
    }
}
