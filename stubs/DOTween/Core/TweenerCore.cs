// Replacement for DG.Tweening: a tweener of a value of type T1 toward an end of type T2, read and written through delegates.
using System;

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        internal readonly Func<T1> getter;
        internal readonly Action<T1> setter;
        internal readonly T2 endValue;
        internal TPlugOptions plugOptions;
        internal T1 startValue;

        // Gives the value at eased progress t from the start value, the end value and the options.
        private readonly Func<T1, T2, TPlugOptions, float, T1> evaluate;

        internal TweenerCore(UnityEngine.Object target, Func<T1> getter, Action<T1> setter, T2 endValue,
            TPlugOptions plugOptions, float duration, Func<T1, T2, TPlugOptions, float, T1> evaluate)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.plugOptions = plugOptions;
            this.duration = duration;
            this.evaluate = evaluate;
        }

        internal override void Startup()
        {
            startValue = getter();
        }

        internal override void Apply(float t)
        {
            setter(evaluate(startValue, endValue, plugOptions, t));
        }
    }
}
