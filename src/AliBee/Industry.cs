/*
 * Pairs an industry's name with its identifier; both stay null until set.
 */
namespace AliBee
{
    public class Industry
    {
        public string Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public Industry()
        {
        }

        public Industry(string name, string id)
        {
            this.Name = name;
            this.Id = id;
        }

        /// <summary>
        /// Only the name, so an unnamed instance yields null text.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
