// Stands in for the dispenser driver (SollaTra.ColorExpert.Driver.Model), a device: colorants (pastes), colorant
// groups and the documents they are saved in, as plain data classes, and the driver's colorant helpers that the
// colorant grouping uses (PasteUtil: the current colorants are the canisters' ones, the tinting-strength letter the
// wildcard of the B scheme's code prefix). The documents are read and written as XML; the stand-in knows no UV
// colorant pairs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using SollaTra.Common.Utility;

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
        /// <summary>The description of the colour scheme's colorant codes (the pattern "(description.B)").</summary>
        public string COLORANTDESCRIPTION { get; set; }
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
        /// <summary>The colour scheme (group id) the line belongs to.</summary>
        public string GROUPID { get; set; }
        public List<PasteModel> FORMULADETAIL { get; set; } = new List<PasteModel>();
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

    /// <summary>The driver as the colorant grouping uses it: its colorant-group document and its helpers.</summary>
    public class PasteDriver
    {
        /// <summary>The colorant-group document: its PASTEGROUPS are the colour schemes, each with its groups.</summary>
        public PasteGroupModel PasteGroupManager { get; set; } = new PasteGroupModel();
        public CommunicationManager CommunicationManager { get; } = new CommunicationManager();
        public ProductDetailUtil ProductDetailUtil { get; } = new ProductDetailUtil();
        public PasteUtil PasteUtil { get; } = new PasteUtil();
    }

    /// <summary>Reads and writes the driver's documents as XML; a file name without a folder lies in the configuration folder.</summary>
    public class CommunicationManager
    {
        public void SavePasteGroupDocument(object document, string filename)
        {
            string path = Path.Combine(ConfigurationManager.Folder, filename);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = File.Create(path))
                new XmlSerializer(document.GetType()).Serialize(stream, document);
        }

        /// <summary>The product detail file; an empty document when there is none.</summary>
        public ProductDetailDocument LoadProductDetailManager(string path)
        {
            if (!File.Exists(path))
                return new ProductDetailDocument();
            using (var stream = File.OpenRead(path))
                return (ProductDetailDocument)new XmlSerializer(typeof(ProductDetailDocument)).Deserialize(stream);
        }
    }

    public class ProductDetailUtil
    {
        /// <summary>The colorants of the product detail lines of the colour scheme.</summary>
        public List<PasteModel> GetConcolorFormula(List<ProductDetail> details, string scheme)
        {
            return details.Where(d => d.GROUPID == scheme).SelectMany(d => d.FORMULADETAIL).ToList();
        }
    }

    public class PasteUtil
    {
        /// <summary>
        /// The position of the tinting-strength letter in a colorant code: the wildcard of the B scheme's code prefix
        /// (CommonParamDictionary ColorantCodePrefixBScheme, "P0.B" when not set), the codes automatic grouping takes.
        /// </summary>
        public int TintingStrengthIndex => ConfigurationManager.GetParameterString("CommonParamDictionary", "ColorantCodePrefixBScheme", "P0.B").IndexOf('.');

        /// <summary>The colorants of the configured canisters (the canister database in the tint folder): code, colorant (material), type and volume.</summary>
        public List<PasteModel> CurrentPastes
        {
            get
            {
                GlobalParam.Instance.CanisterDbManage.LoadOnlyCanisterConfig(CommonMethod.TintPath);
                return GlobalParam.Instance.CanisterDbManage.Configs.Select(c => new PasteModel
                {
                    COLORANT_CODE = c.Code,
                    COLORANT_NAME = c.Material,
                    COLORANT_TYPEID = c.BaseColorantCode,
                    COLORANT_VOLUME = c.InstalledVolume
                }).ToList();
            }
        }

        public List<PasteModel> OrderByTintingStrength(List<PasteModel> pastes)
        {
            return pastes.OrderBy(p => p.COLORANT_CODE[TintingStrengthIndex]).ThenBy(p => p.COLORANT_CODE).ToList();
        }

        /// <summary>Whether the colorant is a UV colorant of a pair; the stand-in knows none.</summary>
        public bool isUverPaste(PasteModel paste)
        {
            return false;
        }

        /// <summary>The original colorants of a colour scheme by code; the stand-in knows none.</summary>
        public Dictionary<string, PasteModel> GetOrigingColorants(string description)
        {
            return new Dictionary<string, PasteModel>();
        }

        /// <summary>The UV source number of a UV colorant; the stand-in knows none.</summary>
        public int GetUVSource(PasteModel paste)
        {
            return 0;
        }

        /// <summary>The current colorant with the code; null when no canister holds it.</summary>
        public PasteModel FilterCurrentPaste(string code)
        {
            return CurrentPastes.Find(p => p.COLORANT_CODE == code);
        }
    }
}
