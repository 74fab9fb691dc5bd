/*
 * Exports the per-channel device and group configuration array to an indented JSON file and reads
 * one back. A file is accepted only if its shape matches the array it replaces.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using FalconDemo.devRes;

namespace FalconDemo.json
{
    /// <summary>
    /// 两个通道的设备及组配置：导出到json文件，从json文件读回
    /// </summary>
    public class DALI_CONFIG_SAVE
    {
        public void dali_save_config(string pFileName, DaliConfigStruct[] pConfig)
        {
            File.WriteAllText(pFileName, JsonConvert.SerializeObject(pConfig, Formatting.Indented));
        }

        /// <summary>
        /// 文件不是这样的配置时返回false，pConfig不变
        /// </summary>
        public bool dali_read_config(string pFileName, ref DaliConfigStruct[] pConfig)
        {
            DaliConfigStruct[] nConfig;
            try
            {
                // Only JSON errors are caught here; a missing or unreadable file still throws to
                // the caller.
                nConfig = JsonConvert.DeserializeObject<DaliConfigStruct[]>(File.ReadAllText(pFileName));
            }
            catch (JsonException)
            {
                return false;
            }
            // The file must hold as many channels as pConfig already has, each with 64 devices of
            // 16 scene levels and 17 groups. For example, a one-channel file read into a
            // two-channel array is refused, as is a file holding just null.
            if (nConfig == null || nConfig.Length != pConfig.Length || !nConfig.All(c => c.nDevice != null && c.nDevice.Length == 64
                && c.nDevice.All(d => d.nSceneLevel != null && d.nSceneLevel.Length == 16) && c.nGroup != null && c.nGroup.Length == 17))
            {
                return false;
            }
            // The caller's variable is pointed at the new array rather than copied into the old
            // one.
            pConfig = nConfig;
            return true;
        }
    }
}
