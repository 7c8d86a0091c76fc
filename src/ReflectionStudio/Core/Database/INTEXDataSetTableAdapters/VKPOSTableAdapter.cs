#region Using Directives

using System.CodeDom.Compiler;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Linq;
#endregion

namespace ReflectionStudio.Core.Database.INTEXDataSetTableAdapters
{
    public partial class VKPOSTableAdapter : Component
    {
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection()
        {
            this._connection = new System.Data.OleDb.OleDbConnection();
            this._connection.ConnectionString = global::ReflectionStudio.Core.Properties.Settings.Default.ConnectionString;
        }
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection()
        {
            this._commandCollection = new System.Data.OleDb.OleDbCommand[1];
            this._commandCollection[0] = new System.Data.OleDb.OleDbCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT \"VKPMANDANT\", \"VKPSA\", \"VKPAUFKRS\", \"VKPAUFLFD\", \"VKPAUFPOS\", \"VKPAENDST\", \"VKPAENDZL\", \"VKPAENDBEN\", \"VKPAENDDAT\", \"VKPNEUBEN\", \"VKPNEUDAT\", \"VKPPAENDDAT\", \"VKPP" +
                    "AENPROG\", \"VKPAESTAT\", \"VKPVB\", \"VKPVG\", \"VKPKUNDNR\", \"VKPAUFART\", \"VKPSACHBE\", \"VK" +
                    "PPOSTYP\", \"VKPABWERT\", \"VKPMUSTER\", \"VKPABVK\", \"VKPEIL\", \"VKPEZEIT\", \"VKPERL\", \"" +
                    "VKPPRODST\", \"VKPARTST\", \"VKPKOLL\", \"VKPART\", \"VKPFARBE\", \"VKPGROE\", \"VKPZENSUR\", \"" +
                    "VKPAUFMART\", \"VKPVERPART\", \"VKPKURZBEZ\", \"VKPKDARTNR\", \"VKPKDBEZ\", \"VKPKDFARBNR\", \"" +
                    "VKPPRGR\", \"VKPARTGRP\", \"VKPDSACHB\", \"VKPZIELGR\", \"VKPMENGE1\", \"VKPMENGE2\", \"VKPRESER" +
                    "V\", \"VKPZUGET\", \"VKPFREIGE\", \"VKPGAUFBEST\", \"VKPKOMMISS\", \"VKPFAKT\", \"VKPVERS\", \"VK" +
                    "PEINGET\", \"VKPOFFEN\", \"VKPMEEH\", \"VKPMEEHGRP\", \"VKPMEEHFKT\", \"VKPMENGE1T1\", \"VKPMENGE" +
                    "1T2\", \"VKPMENGE1T3\", \"VKPMENGE1T4\", \"VKPRESERVT1\", \"VKPRESERVT2\", \"VKPRESERVT3\", \"VKP" +
                    "RESERVT4\", \"VKPZUGETT1\", \"VKPZUGETT2\", \"VKPZUGETT3\", \"VKPZUGETT4\", \"VKPFREIGET1\", \"VK" +
                    "PFREIGET2\", \"VKPFREIGET3\", \"VKPFREIGET4\", \"VKPGAUFBESTT1\", \"VKPGAUFBESTT2\", \"VKPGAUFBE" +
                    "STT3\", \"VKPGAUFBESTT4\", \"VKPKOMMIST1\", \"VKPKOMMIST2\", \"VKPKOMMIST3\", \"VKPKOMMIST4\", \"V" +
                    "KPFAKTT1\", \"VKPFAKTT2\", \"VKPFAKTT3\", \"VKPFAKTT4\", \"VKPVERST1\", \"VKPVERST2\", \"VKPVERST" +
                    "3\", \"VKPVERST4\", \"VKPEINTT1\", \"VKPEINTT2\", \"VKPEINTT3\", \"VKPEINTT4\", \"VKPOFFENT1\", \"" +
                    "VKPOFFENT2\", \"VKPOFFENT3\", \"VKPOFFENT4\", \"VKPWVTERM\", \"VKPWUTERM\", \"VKPFREITERM\", \"VKP" +
                    "VERSTERM\", \"VKPLIEFTERM\", \"VKPLIEFEING\", \"VKPEINTTERM\", \"VKPEINTEING\", \"VKPVERZEING1\", \"" +
                    "VKPVERZTERM1\", \"VKPBESTTERM1\", \"VKPVERZEING2\", \"VKPVERZTERM2\", \"VKPBESTTERM2\", \"VKPVERZ" +
                    "EING3\", \"VKPVERZTERM3\", \"VKPBESTTERM3\", \"VKPVERZEING4\", \"VKPVERZTERM4\", \"VKPBESTTERM4\"" +
                    ", \"VKPVERZEING5\", \"VKPVERZTERM5\", \"VKPBESTTERM5\", \"VKPLVDAT\", \"VKPEINTVON\", \"VKPVALUTA" +
                    "\", \"VKPVALDAT\", \"VKPLIEFZEIT\", \"VKPLZEIT\", \"VKPSTORDAT\", \"VKPNACHL\", \"VKPVERTKZ\", \"V" +
                    "KPVKNPOS\", \"VKPLTERMIN1\", \"VKPLTART1\", \"VKPMENGEP1\", \"VKPLTERMIN2\", \"VKPLTART2\", \"VKPME" +
                    "NGEP2\", \"VKPLTERMIN3\", \"VKPLTART3\", \"VKPMENGEP3\", \"VKPLTERMIN4\", \"VKPLTART4\", \"VKPMENG" +
                    "EP4\", \"VKPLTERMIN5\", \"VKPLTART5\", \"VKPMENGEP5\", \"VKPSHOE\", \"VKPSLAE\", \"VKPOPTRLAE\", \"" +
                    "VKPOPTART\", \"VKPSPUL\", \"VKPSPULG\", \"VKPSPULM\", \"VKPHUELSE\", \"VKPKF\", \"VKPFDRES\", \"VKP" +
                    "WI\", \"VKPSCHLICHTGR\", \"VKPSCHLICHTNR\", \"VKPHABR\", \"VKPVABR\", \"VKPSETKZ\", \"VKPPRGRP\", \"" +
                    "VKPLFDNR\", \"VKPARTPRGR\", \"VKPCOUPON\", \"VKPPREIS\", \"VKPPREH\", \"VKPPREHGRP\", \"VKPPREHFKT" +
                    "\", \"VKPPRKZ\", \"VKPPREISPRF\", \"VKPUGSACHB\", \"VKPPRLPREIS\", \"VKPPREISUG\", \"VKPKONFEKT\"," +
                    " \"VKPPOSWERT\", \"VKPSTAFFELF\", \"VKPVGUET\", \"VKPSONDERP\", \"VKPKOAUFKRS\", \"VKPKOAUFLFD\", " +
                    "\"VKPKOAUFPOS\", \"VKPKOAUFART\", \"VKPARTPRF\", \"VKPKZFREI\", \"VKPFARBGRP\", \"VKPARTUG\", \"V" +
                    "KPFARBEUG\", \"VKPARTOG\", \"VKPFARBEOG\", \"VKPIAEDAT\", \"VKPEMENGEV\", \"VKPEMENGEB\", \"VKPPMEN" +
                    "GE\", \"VKPVERTEIL\", \"VKPWDECK\", \"VKPKANR\", \"VKPKAPOS\", \"VKPABLGRD\", \"VKPGELISTET\", \"VK" +
                    "PKONKURENT\", \"VKPKPREIS\", \"VKPHOCHRECH\", \"VKPERFOLG\", \"VKPGESSTA\", \"VKPARTSTA\", \"VKPPRS" +
                    "TA\", \"VKPBSTSTA\", \"VKPTERMSTA\", \"VKPMGV\", \"VKPMGB\", \"VKPMGZU\", \"VKPSTV\", \"VKPSTB\", \"" +
                    "VKPSTZU\", \"VKPSTLGV\", \"VKPSTLGB\", \"VKPPAS\", \"VKPPAI\", \"VKPTSTS\", \"VKPTSTI\", \"VKPTSTL" +
                    "G\", \"VKPUBLI\", \"VKPAZUTEIL\", \"VKPERSART\", \"VKPZUTART\", \"VKPZSBER\", \"VKPFA\", \"VKPGA\"" +
                    ", \"VKPQA\", \"VKPMAART\", \"VKPMAFZST\", \"VKPZUSAM\", \"VKPZUDOPA\", \"VKPZUDPA\", \"VKPGENEHM\"" +
                    ", \"VKPMUVERT\", \"VKPZRUECK\", \"VKPZKDAT\", \"VKPZKBEN\", \"VKPSTKNEUTR\", \"VKPPARTGL\", \"VKPKO" +
                    "NFKZ\", \"VKPKETTELN\", \"VKPRESSACHB\", \"VKPLAEVON\", \"VKPLAEBIS\", \"VKPSTDLAE\", \"VKPSFERTKZ" +
                    "\", \"VKPREGEL\", \"VKPZUTPRIO\", \"VKPSTAFFNR\", \"VKPMAXPKT\", \"VKPANZ1\", \"VKPLAENGE1\", \"VKP" +
                    "BREITE1\", \"VKPANZ2\", \"VKPLAENGE2\", \"VKPBREITE2\", \"VKPANZ3\", \"VKPLAENGE3\", \"VKPBREITE3\"" +
                    ", \"VKPANZ4\", \"VKPLAENGE4\", \"VKPBREITE4\", \"VKPANZ5\", \"VKPLAENGE5\", \"VKPBREITE5\", \"VKPFI" +
                    "XMASS\", \"VKPURLAND\", \"VKPPRFBEG\", \"VKPPRFVKD\", \"VKPEINWERK\", \"VKPWERK\", \"VKPQPKTH\", \"" +
                    "VKPQPKTLH\", \"VKPRICHGL\", \"VKPWSCHTXT\", \"VKPFILLER1\", \"VKPABRUF\", \"VKPLIEFKOMP\", \"VKPVE" +
                    "RSART\", \"VKPZUSATZ\", \"VKPKDKOMM\", \"VKPLTEILNR\", \"VKPVERSLO\", \"VKPAUTOFREI\", \"VKPSTRECK" +
                    "E\", \"VKPANGETEXT\", \"VKPANGEWIE\", \"VKPBESTTEXT\", \"VKPBESTWIE\", \"VKPLIEFTEXT\", \"VKPLIEF" +
                    "WIE\", \"VKPRECHTEXT\", \"VKPRECHWIE\", \"VKPLVORTEXT\", \"VKPLVORWIE\", \"VKPIVVTTEXT\", \"VKPIVV" +
                    "TWIE\", \"VKPIVDITEXT\", \"VKPIVDIWIE\", \"VKPARTTEXT\", \"VKPANGEALLG\", \"VKPBESTALLG\", \"VKPLI" +
                    "EFALLG\", \"VKPRECHALLG\", \"VKPLVORALLG\", \"VKPIVVTALLG\", \"VKPIVDIALLG\", \"VKPANL1TXT\", \"VK" +
                    "PANL2TXT\", \"VKPANL3TXT\", \"VKPAGT\", \"VKPAUF1\", \"VKPAUF2\", \"VKPAUF3\", \"VKPDISPO\", \"VKPD" +
                    "DBENID\", \"VKPDDAUFTNR\", \"VKPEKOLL\", \"VKPEART\", \"VKPEFARBE\", \"VKPLVERD\", \"VKPWOBST\", \"" +
                    "VKPEAKZ\", \"VKPWAEHRSL\", \"VKPKURS\", \"VKPBETRAG\", \"VKPHWAEHRSL\", \"VKPHEUROKURS\", \"VKPHEU" +
                    "ROKURSVK\", \"VKPFEUROKURS\", \"VKPFEUROKURSVK\", \"VKPTERMNR\", \"VKPFAELLIG\", \"VKPSICHER\", \"" +
                    "VKPSICHP\", \"VKPAKKRED\", \"VKPBESTPOS\", \"VKPDBLATT\", \"VKPTBRIEF\", \"VKPARTBILD\", \"VKPFORM" +
                    "AT\", \"VKPZEUGNIS\", \"VKPPLANKRS\", \"VKPPLANLFD\", \"VKPRES1\", \"VKPRES2\", \"VKPVKZUABVH\", \"V" +
                    "KPVKZUSAMP\", \"VKPVKZUADR\", \"VKPFKSPKZ\", \"VKPFKSPRD\", \"VKPFKSPTD\", \"VKPKREDLIM\", \"VKPSWI" +
                    "NG\", \"VKPRAITING\", \"VKPVERSCHL\", \"VKPKREDBIS\", \"VKPKREDVON\", \"VKPLUEBKZ\", \"VKPFRDAT\"," +
                    " \"VKPFRZEIT\", \"VKPFRBENID\", \"VKPFRKZ\", \"VKPSTPROV\", \"VKPSTFRACHT\", \"VKPSTFRME\", \"VKPST" +
                    "IMP\", \"VKPSTVERS\", \"VKPSTZOLL\", \"VKPFRGRENZ\", \"VKPFRGRME\", \"VKPVERSGRENZ\", \"VKPZTARIF" +
                    "\", \"VKPEDIKZ\", \"VKPKOMMNR\", \"VKPKOMMPOS\", \"VKPEDIDAT\", \"VKPEDIZEIT\", \"VKPURBESTPOS\", " +
                    "\"VKPVERTRNRK\", \"VKPVERTRPOSK\", \"VKPOPREIS\", \"VKPOMENGE\", \"VKPWUTERMKO\", \"VKPKZERSATZ\"," +
                    " \"VKPBUSIMODE\", \"VKPEXMANDANT\", \"VKPRUECKTG\", \"VKPLIEFTERMN\", \"VKPVERARBSTA\", \"VKPCTO\"" +
                    ", \"VKPVTRNRK2\", \"VKPVTRPOSK2\", \"VKPAENTIME\", \"VKPMAINPROG\", \"VKPFILLER2\" FROM \"INTEX\"." +
                    "\"VKPOS\"";
            this._commandCollection[0].CommandType = System.Data.CommandType.Text;
        }
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        [DataObjectMethod(DataObjectMethodType.Fill, true)]
        public virtual int Fill(INTEXDataSet.VKPOSDataTable dataTable)
        {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true))
            {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public virtual INTEXDataSet.VKPOSDataTable GetData()
        {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            INTEXDataSet.VKPOSDataTable dataTable = new INTEXDataSet.VKPOSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        public virtual int Update(INTEXDataSet.VKPOSDataTable dataTable)
        {
            return this.Adapter.Update(dataTable);
        }
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        public virtual int Update(INTEXDataSet dataSet)
        {
            return this.Adapter.Update(dataSet, "VKPOS");
        }
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        public virtual int Update(DataRow dataRow)
        {
            return this.Adapter.Update(new DataRow[] { dataRow });
        }
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [HelpKeyword("vs.data.TableAdapter")]
        public virtual int Update(DataRow[] dataRows)
        {
            return this.Adapter.Update(dataRows);
        }
    }
}
#pragma warning restore 1591
