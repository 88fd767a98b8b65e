/*
 * Holds one product row read from the product list page: id, title, model, image address,
 * principal, group, type and last-modified text, all set through the constructor. ToString joins
 * these values into one labeled line for console or log output.
 */
namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement
{
    public class AliBaBaProduct
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Tilte { get; set; }

        /// <summary>
        /// 型号
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImgSrc { get; set; }

        /// <summary>
        /// 负责人
        /// </summary>
        public string Principal { get; set; }

        /// <summary>
        /// 产品组
        /// </summary>
        public string Group { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 最新修改时间
        /// </summary>
        public string Update { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AliBaBaProduct(long id, string tilte, string model, string imgSrc, string principal, string group, string type, string update)
        {
            // Values are stored exactly as given. The list parser passes a running row counter as
            // the id and empty strings for model, principal, group and type.
            Id = id;
            Tilte = tilte;
            Model = model;
            ImgSrc = imgSrc;
            Principal = principal;
            Group = group;
            Type = type;
            Update = update;
        }

        public override string ToString()
        {
            // Output reads like '产品Id:1;;;标题:...;;;修改:...', with ';;;' separating the fields. A
            // null field adds nothing to the concatenation.
            return "产品Id:" + Id + ";;;标题:" + Tilte + ";;;型号:" + Model + ";;;图片:" + ImgSrc +
                ";;;负责人:" + Principal + ";;;分组:" + Group + ";;;类型:" + Type + ";;;修改:" + Update;
        }
    }
}
