namespace selvoRix.Entity
{
    /// <summary>
    /// PostScript 表
    /// </summary>
    public class PostTable
    {
        public PostHeader PostHeader { get; set; }
    }
}
