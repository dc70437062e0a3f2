/*
 * Stores a prediction cell that has no contents of its own. After the base Cell restores the
 * common fields, both conversion paths force the prediction type, the bottom-square text position,
 * the style named "Prediction" and no long click.
 */
using Android.Content;

namespace Base
{
    /// <summary>
    /// Forma serializzabile di una cella predizione (TipoCella.Predizione).
    /// </summary>
    public class PredictionCell : Cell
    {
        public PredictionCell()
        {
        }

        public PredictionCell(CellaView cellaView)
            : base(cellaView)
        {
        }

        public override CellaView SerializableCellaToCella(Context ctx, string nomeGriglia)
        {
            CellaView cv = base.SerializableCellaToCella(ctx, nomeGriglia);
            return Predizione(cv);
        }

        public override CellaView CopyTo(CellaView cv, string nomeGriglia)
        {
            cv = base.CopyTo(cv, nomeGriglia);
            return Predizione(cv);
        }

        private CellaView Predizione(CellaView cv)
        {
            cv.tipo = TipoCella.Predizione;
            cv.posizioneTesto = Position.BottomSquare;
            // The style ID is looked up by name each time a view is built.
            cv.stilePredefinito = DialogUtils.getIdStileByNome("Prediction");
            cv.LongClickable = false;
            return cv;
        }
    }
}
