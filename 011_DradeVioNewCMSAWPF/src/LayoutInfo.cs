/*
 * Holds a window's size, position, state and font size and persists them as JSON in a system
 * configuration file. Load returns the constructor's defaults when the file is absent. Otherwise
 * it reads the file and converts the deserialized DTO through FromDTO, which dispatches on the
 * DTO's version. Save goes the other way through ToDTO, which always writes a version-one DTO, so
 * a Save followed by a Load brings back the same values.
 */
using System;
using System.IO;
using System.Windows;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.utils;
using DradeVio.NewCMSA.WPF.DTO;

namespace DradeVio.NewCMSA.WPF
{
    public class LayoutInfo
    {
        public WindowState WindowState { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Point Position { get; set; }
        public double FontSize { get; set; }

        /// <summary>
        /// コンストラクタ．
        /// </summary>
        public LayoutInfo()
        {
            // Defaults used when no layout file exists: 1164 x 727, font size 15, normal state and
            // a position at the origin (0,0).
            Width = 1164d;
            Height = 727d;
            FontSize = 15;
            WindowState = WindowState.Normal;
            Position = new Point();
        }

        private static readonly string LayoutFileName = "SkinMainScreenLayout.conf";

        public static LayoutInfo Load()
        {
            var confFile = CMSAFilePathConfig.GetCMSASystemFilePath(LayoutFileName);
            // A missing file is not an error: the defaults are returned.
            if (!File.Exists(confFile))
            {
                return new LayoutInfo();
            }

            WelrevelDataFileReader reader = new WelrevelDataFileReader();
            // 設定ファイルを読み込む
            var jsonString = reader.Read(confFile, false, false);
            var deserializer = new CMSAJsonSerializer<ILayoutInfoDTO>();

            // Jsonシリアライザーを用いて，フィールドに読み込んでいく
            var dto = deserializer.Deserialize(jsonString);

            return FromDTO(dto);
        }

        /// <summary>
        /// DTOに変換する．
        /// </summary>
        /// <returns>レイアウトDTO.</returns>
        public ILayoutInfoDTO ToDTO()
        {
            // Always produces a version-one DTO, which matches the only version FromDTO accepts.
            return new LayoutInfoDTO_V1(Width, Height, FontSize, WindowState, Position);
        }

        /// <summary>
        /// 保存する．
        /// </summary>
        public void Save()
        {
            var confFile = CMSAFilePathConfig.GetCMSASystemFilePath(LayoutFileName);

            ILayoutInfoDTO dto = this.ToDTO();
            var serializer = new CMSAJsonSerializer<ILayoutInfoDTO>();
            var jsonString = serializer.Serialize(dto);

            // 設定ファイルに書き込む
            WelrevelDataFileWriter writer = new WelrevelDataFileWriter();
            writer.Write(confFile, jsonString, false);
        }

        /// <summary>
        /// DTOから変換する．
        /// </summary>
        /// <param name="dto">レイアウトDTO.</param>
        /// <returns>レイアウト情報.</returns>
        public static LayoutInfo FromDTO(ILayoutInfoDTO dto)
        {
            // Only version 1 is recognized; any other version throws NotSupportedException, so a
            // new DTO version needs its own case here.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// DTO Version 1.0から変換する．
        /// </summary>
        /// <param name="dto">レイアウトDTO.</param>
        /// <returns>レイアウト情報.</returns>
        static LayoutInfo FromDTO_V1(ILayoutInfoDTO dto)
        {
            // キャストする
            if (dto is LayoutInfoDTO_V1 layoutInfoDTO)
            {
                return new LayoutInfo
                {
                    Width = layoutInfoDTO.Width,
                    Height = layoutInfoDTO.Height,
                    FontSize = layoutInfoDTO.FontSize,
                    WindowState = layoutInfoDTO.WindowState,
                    Position = layoutInfoDTO.Position,
                };
            }
            else
            {
                // A DTO that claims version 1 but is not a LayoutInfoDTO_V1 is rejected the same
                // way as an unknown version.
                throw new NotSupportedException();
            }
        }
    }
}
