// Stands in for Sgry.Azuki.MarkingInfo, the ID and name of one kind of marking.
namespace Sgry.Azuki
{
    public class MarkingInfo
    {
        public MarkingInfo(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public int ID { get; private set; }
        public string Name { get; private set; }
    }
}
