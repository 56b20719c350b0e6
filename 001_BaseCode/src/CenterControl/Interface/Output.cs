namespace CYSAREX.GenCode.CenterControl.Interface
{
    /// <summary>
    /// Pairs writing a generated file with reading one back by name.
    /// </summary>
    public interface Output
    {
        /// <summary>
        /// 生成实体文件
        /// </summary>
        void Makethefile();
        /// <summary>
        /// 读取生成的文件
        /// </summary>
        /// <param name="filename">文件名称</param>
        /// <returns>文件中的所有内容</returns>
        string Readthefile(string filename);
    }
}
