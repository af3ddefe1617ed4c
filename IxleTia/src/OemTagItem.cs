/*
 * Entity pairing an OEM tag name with a text value.
 */
namespace IxleTia
{
    public class OemTagItem : syneTia.BaseDataEntity
    {
        public string Name { get; set; }

        public string Text { get; set; }
    }
}
