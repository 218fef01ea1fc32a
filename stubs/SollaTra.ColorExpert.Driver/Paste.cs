// Stands in for the dispenser driver (SollaTra.ColorExpert.Driver.Model), a device: colorants (pastes), colorant
// groups and the documents they are saved in, as plain data classes.
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace SollaTra.ColorExpert.Driver.Model
{
    public class PasteModel
    {
        public string COLORANT_NAME { get; set; }
        public string COLORANT_CODE { get; set; }
        public string COLORANT_TYPEID { get; set; }
        public double COLORANT_VOLUME { get; set; }
        public string ADDRGBSTRING { get; set; }
        public double DENSITYDIFFERENCE { get; set; }
        public double SIMILAR { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>Distance between the two colorants in CIE XYZ.</summary>
        public double XYZDifference(PasteModel other)
        {
            return Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y) + (Z - other.Z) * (Z - other.Z));
        }
    }

    /// <summary>A colorant group; a group manager holds its groups in PASTEGROUPS.</summary>
    public class PasteGroupModel
    {
        public string GROUPID { get; set; }
        public string GROUPCODE { get; set; }
        public string GROUPNAME { get; set; }
        public double DENSITYDIFFERENCE { get; set; }
        public Color GROUPRGB { get; set; }
        public bool IS_DEFAULTGROUP { get; set; }
        public List<PasteModel> FORMULADETAIL { get; set; } = new List<PasteModel>();
        public List<PasteGroupModel> PASTEGROUPS { get; set; } = new List<PasteGroupModel>();
    }

    public class PasteGroupDocument
    {
        public List<PasteGroupModel> PASTEGROUPMANAGERS { get; set; } = new List<PasteGroupModel>();
    }

    /// <summary>One colorant line of a product's formula detail.</summary>
    public class ProductDetail
    {
        public string COLORANTDESCRIPTION { get; set; }
    }

    public class ProductDetailDocument
    {
        public List<ProductDetail> DETAIL { get; set; } = new List<ProductDetail>();
    }

    /// <summary>One choice of a parameter list (a combo box item).</summary>
    public class ParamSet
    {
        public string ParamDescription { get; set; }
        public string ParamValue { get; set; }
        public bool ParamValidation { get; set; }
    }
}
