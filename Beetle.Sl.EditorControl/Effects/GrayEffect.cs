/*
 * Wraps a pixel shader loaded from a packaged .ps resource as an effect with a sampled Input brush
 * and one numeric Factor. Input is tied to sampler register 0 and Factor to constant register 0,
 * so the shader receives each new value whenever one is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;

namespace Beetle.Sl.EditorControl.Effects
{
    public class GrayEffect : ShaderEffect
    {
        public static DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(GrayEffect), 0);

        public GrayEffect()
        {
            PixelShader = new PixelShader() { UriSource = new Uri("/Beetle.Sl.EditorControl;component/Effects/Source/Gray.ps", UriKind.Relative) };
            // Pushing both values here sends their defaults to the shader before either property
            // is ever set.
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(FactorProperty);
        }

        public virtual Brush Input
        {
            get
            {
                return ((Brush)(GetValue(InputProperty)));
            }
            set
            {
                SetValue(InputProperty, value);
            }
        }

        /// <summary>
        /// Factor defaults to 0, and PixelShaderConstantCallback(0) copies each new value into
        /// shader constant register 0.
        /// </summary>
        public static DependencyProperty FactorProperty =DependencyProperty.Register("Factor", typeof(double), typeof(GrayEffect), new PropertyMetadata((double)0, PixelShaderConstantCallback(0)));

        public virtual double Factor
        {
            get
            {
                return ((double)(GetValue(FactorProperty)));
            }
            set
            {
                SetValue(FactorProperty, value);
            }
        }
    }
}
