/*
 * Keeps the application's settings as public string fields mirrored in an XML tree, and persists
 * them to settingData.xml. The constructor fills the fields with defaults and builds a matching
 * tree with one child element per tag. Load replaces the tree from disk, checks every tag and
 * value, and copies the values into the fields; when a check fails, it restores the previous tree
 * and writes that tree over the file. Save goes the other way, pushing the fields into the tree
 * before writing it. Callers change the public fields directly and call Save to persist them.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using System.Windows.Forms;

namespace WindowsFormsApp_Jalnerex
{
    public class SettingDataXML
    {
        // 以下設定データはXMLファイルに保存される
        public string message;
        public string initialPanel;                                           // 初期パネルの指定
        public string themeColor;                                             // テーマ色
        public string COMport;
        public string fontName;
        public string fontSize;
        public string fwFilePath;
        public string resetTrigger;
        public string waitLine;
        /// <summary>
        /// Set by Load whenever the file parses, including when its content failed validation;
        /// stays false when the file is missing or malformed.
        /// </summary>
        public bool isLoaded;

        private string filePath;
        /// <summary>
        /// Current XML tree; every read and write of a setting goes through its child elements
        /// named in xmlTag.
        /// </summary>
        private XElement settingData;


        // 設定項目
        private readonly string[] InitialPanelSetting = { "HOME", "Terminal", "Transloader" };
        private readonly string[] ThemeColorSetting = { "default", "dark", "white" };
        private readonly string COMportSetting = "COM";
        private readonly string FWfilePathSetting = ".hex";               // hexファイル直下のファイル名
        private readonly string[] TransLoderSetting = { "software", "hardware" };

        /// <summary>
        /// Validators and copy methods index this array by position, so its order must stay in step
        /// with those indexed uses.
        /// </summary>
        private readonly string[] xmlTag = { "initialPanel", "themeColor","COMport", "fontName", "fontSize", "fwFilePath", "resetTrigger", "waitLine" };


        public SettingDataXML()
        {
            SetInitialData();
            // The comment built from message heads the tree and is written out on Save; the
            // element order follows xmlTag.
            settingData = new XElement("Root"
                            , new XComment(message)
                            , new XElement(xmlTag[0], initialPanel)
                            , new XElement(xmlTag[1], themeColor)
                            , new XElement(xmlTag[2], COMport)
                            , new XElement(xmlTag[3], fontName)
                            , new XElement(xmlTag[4], fontSize)
                            , new XElement(xmlTag[5], fwFilePath)
                            , new XElement(xmlTag[6], resetTrigger)
                            , new XElement(xmlTag[7], waitLine)
                            );
        }

        // インスタンス生成時ロード後に指定
        // IN: un-assigned
        // OUT: true  existing data is valid
        //    : false existing data is invalid
        private bool ValidateSettingData()
        {
            // 1. check whether target attribute exist or not
            foreach(string attribute in xmlTag)
            {
                // Presence is checked first so the value checks below never call IndexOf on a null
                // result.
                if (PicupXMLdata(attribute) == null)
                    return false;
            }
             
            // 2. check whether attribute of target data's attribute exist in settings or not
            if (!IsItemExisting())
                return false;

            return true;
        }

        // IN: un-assigned
        // OUT: true , false
        private bool IsItemExisting()
        {
            // Initial Panel Setting
            if (IsItemExisting_aux(InitialPanelSetting,PicupXMLdata(xmlTag[0])) == false)
                return false;

            // Theme Color Setting
            if (IsItemExisting_aux(ThemeColorSetting, PicupXMLdata(xmlTag[1])) == false)
                return false;

            // COM port Setting
            if (PicupXMLdata(xmlTag[2]).IndexOf(COMportSetting) == -1)
                return false;

            // The COM port check above only needs the substring "COM" somewhere, so "COM3" passes
            // and "3" fails.
            float fontSizeValue;

            // check fontSIze
            if (!float.TryParse(PicupXMLdata(xmlTag[4]), out fontSizeValue))
                return false;
            // The font size must parse as a float from 1 to 100 inclusive: "9" passes, while "0.5"
            // and "100.5" fail.
            if (fontSizeValue < 1 || 100 < fontSizeValue)
                return false;

            // check setting data HEX file path
            if (PicupXMLdata(xmlTag[5]).IndexOf(FWfilePathSetting) == -1)
                return false;

            // check Trans loder method
            if (IsItemExisting_aux(TransLoderSetting,PicupXMLdata(xmlTag[6])) == false)
                return false;

            int waitLineValue;

            // wait Line 
            if (!int.TryParse(PicupXMLdata(xmlTag[7]), out waitLineValue))
                return false;
            // Accepts 0 up to int.MaxValue - 1: "500" passes, "-1" fails, and numbers outside the
            // int range already fail TryParse.
            if (waitLineValue < 0 || int.MaxValue <= waitLineValue)
                return false;

            return true;
        }


        // IN: リソース集合体
        //   : クエリ
        // OUT: true またはfalse
        private bool IsItemExisting_aux(string[] array,string query)
        {
            foreach (string tmp in array)
            {
                // Exact, case-sensitive comparison, so "home" does not match "HOME".
                if (tmp == query)
                    return true;
            }
            return false;
        }

        // このクラスインスタンスに初期値を記録
        private void SetInitialData()
        {
            // Also called from Load's catch blocks, which overwrites any values callers set on the
            // fields before loading.
            message = "Jalnerex PAL の設定データです。直接編集しないでください。";
            initialPanel = "HOME";
            themeColor = "default";
            COMport = "COM1";
            fontName = "Consolas";
            fontSize = "9";
            fwFilePath = "fabulousApp.hex";
            resetTrigger = "software";
            waitLine = "500";
            // Relative path, so the file is read and written in the process's current working
            // directory.
            filePath = "settingData.xml";
        }

        /// <summary>
        /// Runs only after validation succeeded or the previous tree was restored, so every tag is
        /// present and no field receives null.
        /// </summary>
        private void SetXMLtoInternalData()
        {
            initialPanel = PicupXMLdata(xmlTag[0]);
            themeColor = PicupXMLdata(xmlTag[1]);
            COMport = PicupXMLdata(xmlTag[2]);
            fontName = PicupXMLdata(xmlTag[3]);
            fontSize = PicupXMLdata(xmlTag[4]);
            fwFilePath = PicupXMLdata(xmlTag[5]);
            resetTrigger = PicupXMLdata(xmlTag[6]);
            waitLine = PicupXMLdata(xmlTag[7]);
        }

        public void Save()
        {
            // Only existing elements are updated; a tag with no element in the tree is not saved.
            SetInternalDataToXML(xmlTag[0], initialPanel);
            SetInternalDataToXML(xmlTag[1], themeColor);
            SetInternalDataToXML(xmlTag[2], COMport);
            SetInternalDataToXML(xmlTag[3], fontName);
            SetInternalDataToXML(xmlTag[4], fontSize);
            SetInternalDataToXML(xmlTag[5], fwFilePath);
            SetInternalDataToXML(xmlTag[6], resetTrigger);
            SetInternalDataToXML(xmlTag[7], waitLine);

            // Write failures are reported instead of thrown, so Load continues normally after a
            // failed save.
            try
            {
                settingData.Save(filePath);
            }
            catch(UnauthorizedAccessException)
            {
                ShowSaveErrorMessage();
            }
            catch(FileNotFoundException)
            {
                ShowSaveErrorMessage();
            }
            catch (PathTooLongException)
            {
                ShowSaveErrorMessage();
            }
            catch(IOException)
            {
                ShowSaveErrorMessage();
            }
        }
        /// <summary>
        /// Cleared after the first failed save, so one instance reports at most one save error.
        /// </summary>
        private bool readOnlyOneTimeMessage = true;

        // 設定ファイルに書き込めないことを一度だけ通知する（設定データはそのまま保持）
        private void ShowSaveErrorMessage()
        {
            if (readOnlyOneTimeMessage)
            {
                readOnlyOneTimeMessage = false;
                MessageBox.Show("設定ファイル(" + filePath + ")に書き込めないため、設定を保存できません。");
            }
        }

        // IN: 各XML設定項目のタグを表す文字列
        private string PicupXMLdata(string query)
        {  
            var elements = settingData.Elements(query).Select(el => el);
            // Null means the tag is missing; an empty element yields "", and with duplicate tags
            // the first one wins.
            if (elements.Count() == 0)
                return null;
            string data = "";

            foreach (XElement el in elements)
            {
                data = el.Value;
                break;
            }
            return data;
        }

        // IN: 種類
        //   : 中身
        // OUT: void
        private void SetInternalDataToXML(string query,string data)
        {
            // Every element with this name is updated, so duplicated tags in a loaded file all get
            // the same value.
            foreach (XElement el in settingData.Elements(query).Select(el => el))
            {
                el.SetValue(data);
            }
         }


        // 設定ファイルをロードし、設定データ変数に記録
        public void Load()
        {
            // If validation fails, the restored tree is saved over the invalid file and then fills
            // the fields, so isLoaded ends true for both valid and invalid content.
            try
            {
                // save old data
                XElement oldData = settingData;

                // load
                settingData = XElement.Load(filePath);

                // if loaded data is not valid
                if (!ValidateSettingData())
                {
                    // recory old data
                    settingData = oldData;

                    // rewrite old data by overdrive
                    Save();
                }

                // load data into internal variable
                SetXMLtoInternalData();

                // in any other case , "isLoaded" is set as TRUE.
                isLoaded = true;
            }
            catch (FileNotFoundException)
            {
                // XElement.Load throws before assigning, so the earlier tree stays in place while
                // the fields return to defaults and isLoaded stays false.
                SetInitialData();
            }
            catch (FormatException)
            {
                SetInitialData();
            }
            catch (XmlException)
            {
                // Malformed XML is handled like a missing file: nothing is rewritten, so the bad
                // file stays on disk until the next Save.
                SetInitialData();
            }
        }

    }

}
