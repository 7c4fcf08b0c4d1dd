/// <summary>
/// 
/// description 简单的引用计数器
/// 
/// </summary>
public class ReferenceCountBase 
{
    /// <summary>
    /// Starts at zero; nothing stops it going negative if decreases outnumber increases.
    /// </summary>
    protected int m_count;


    /// <summary>
    /// 增加一次引用计数，并返回增加后的结果
    /// </summary>
    /// <returns></returns>
    public int addReference()
    {
        ++m_count;
        return m_count;
    }

    /// <summary>
    /// 减少一次引用计数，并返回减少后的结果
    /// </summary>
    /// <returns></returns>
    public int decreaseReference()
    {
        --m_count;
        return m_count;
    }

    /// <summary>
    /// 获取当前引用计数值
    /// </summary>
    /// <returns></returns>
    public int getReferenceCount()
    {
        return m_count;
    }
}
