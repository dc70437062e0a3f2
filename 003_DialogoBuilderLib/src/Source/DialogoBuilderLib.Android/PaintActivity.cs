/*
 * Hosts a Painter drawing canvas as a full-screen landscape activity and returns the drawing to
 * its caller as a saved JPEG. OnCreate reads the launch extras. It sizes the header, the header
 * buttons and the nine-button tool column from the display metrics in DialogUtils.dm. It then
 * sizes the Painter and gives it an optional background bitmap. Each toolbar handler forwards to
 * the Painter: tool and stroke type, stroke size, colour, clear, undo and redo. The estesa flag is
 * a local captured by the handlers and copied into the Painter. Done snapshots the canvas, saves
 * it in the grid's Tmp folder and finishes with Result.Ok and the file path, while Close finishes
 * with Result.Canceled.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android;
using Android.Views.Animations;
using Android.Content.PM;
using Android.Graphics;
using DraveBex;

using static Base.DialogUtils;
using static Base.BitmapUtil;
using static Base.DActivityManager;
//using static Base.DActivityManager.Transizione;
using static Base.DialogUtils;
//using static Base.ValidUtils;
//using static Base.InputManager;
//using static Base.AppSettingsManager.SchedaSettings;
//using static Base.JsonManager.Componente.Contenuto;
using static Base.GrigliaUtils;
//using static Base.JsonManager;
//using static Base.JsonUtils;
//using static Base.ButtonManager;
using Base;
//using Android.Hardware.Display;

//using DraveBex.Resources;
//using static DraveBex.ResourceManager;
//using Com.Eyetechds.Eyelibrary;

namespace DialogoBuilderLib
{
     /// <summary>
     /// SensorLandscape lets the device rotate between the two landscape orientations but never
     /// into portrait.
     /// </summary>
     [Activity(Label = "Dialogo AAC", ScreenOrientation = ScreenOrientation.SensorLandscape)]
     public class PaintActivity : Android.App.Activity
     {
          /// <summary>
          /// Created in OnCreate; every toolbar handler calls into it, so none of them may run
          /// before OnCreate assigns it.
          /// </summary>
          Painter myPainter;
          /// <summary>
          /// Given to the Painter through setPd after its message is set to the fill text from
          /// resources.
          /// </summary>
          public DialogProgress pdfill;
          /// <summary>
          /// Static, so it keeps pointing at the view of the most recently created instance; its
          /// background always shows the current stroke colour, starting black to match
          /// currentColor.
          /// </summary>
          public static LinearLayout line_colore_icon;
          /// <summary>
          /// strumenti holds the tool column whose children ShowDimensioni swaps; line_estendi is
          /// the extend/reduce header button shown or hidden by HideEstendi.
          /// </summary>
          LinearLayout strumenti, line_estendi;
          /// <summary>
          /// Kept as fields so ShowDimensioni can put the same instances back into strumenti after
          /// the size buttons are removed.
          /// </summary>
          Button matita, linea, rettangolo, ovale, contagocce, riempi, dimensioni, colori, pulisci;

          /// <summary>
          /// Last colour picked in the popup; passed back to ColorPopup as its starting value.
          /// </summary>
          Color currentColor = Color.Black;

          /// <summary>
          /// Public so code outside the activity can toggle the extend button; Gone removes it from
          /// layout so its neighbours shift, and it must not be called before OnCreate sets
          /// line_estendi.
          /// </summary>
          public void HideEstendi(bool hide)
          {
               if (hide)
                    line_estendi.Visibility = ViewStates.Gone;
               else
                    line_estendi.Visibility = ViewStates.Visible;
          }

          /// <summary>
          /// Back opens a confirmation that cannot be dismissed and returns false; every other key
          /// returns true and never reaches the base class.
          /// </summary>
          public override bool OnKeyUp([GeneratedEnum] Keycode keyCode, KeyEvent e)
          {
               if (keyCode == Keycode.Back)
               {
                    DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle), Resources.GetString(Resource.String.alertMsgExit), true
                         , (res) =>
                   {
                        // Only an Ok answer closes through DActivityManager; any other answer
                        // leaves the painter open with its drawing intact.
                        if (res == Result.Ok)
                             Base.DActivityManager.close();
                   }, this);

                    return false;
               }
               else
                    return true;
          }

          /// <summary>
          /// Only forwards to the base class; nothing is restored on resume.
          /// </summary>
          protected override void OnResume()
          {
               base.OnResume();
          }

          protected override void OnCreate(Bundle bundle)
          {
               base.OnCreate(bundle);

               // Hides the system bars before the content view is set, so the layout measures
               // against the full screen.
               DialogUtils.HideSystemUI(Window);

               // Together with the next two flags, this keeps the screen awake and lets the window
               // appear over the lock screen while drawing.
               Window.AddFlags(WindowManagerFlags.KeepScreenOn);
               Window.AddFlags(WindowManagerFlags.DismissKeyguard);
               Window.AddFlags(WindowManagerFlags.TurnScreenOn);

               // Tipo 0 sizes the canvas like the current grid view and applies backcolor; any
               // other value, including the default -1, uses sfondox and sfondoy.
               int tipo = Intent.GetIntExtra("Tipo", -1);
               // When SPath is absent, no background bitmap is loaded.
               string cpath = Intent.GetStringExtra("SPath");
               // Initial extended state, replayed at the end of OnCreate through the autoclick
               // block.
               bool estesa = Intent.GetBooleanExtra("estesa", false);
               // Defaults to 0, so a non-zero tipo launched without sfondox and sfondoy gives a 0
               // by 0 canvas; both values are also passed to setBkBitmap.
               int anox = Intent.GetIntExtra("sfondox", 0);
               int anoy = Intent.GetIntExtra("sfondoy", 0);
               // Defaults to opaque white ARGB and is applied only when tipo is 0.
               int backcolor = Intent.GetIntExtra("backcolor", Color.White.ToArgb());

               pdfill = new DraveBex.DialogProgress(this);
               pdfill.SetMessage(Resources.GetString(Resource.String.pdMsgFilling));

               #region create UI
               // Must run before every FindViewById below, which would otherwise return null.
               SetContentView(Resource.Layout.PaintLayout);

               RelativeLayout head = (RelativeLayout)FindViewById(Resource.Id.head);
               LinearLayout line_body = (LinearLayout)FindViewById(Resource.Id.line_body);
               LinearLayout line_logo = (LinearLayout)FindViewById(Resource.Id.line_logo);
               LinearLayout line_indietro = (LinearLayout)FindViewById(Resource.Id.line_indietro);
               LinearLayout line_indietror = (LinearLayout)FindViewById(Resource.Id.line_indietror);
               LinearLayout line_colore = (LinearLayout)FindViewById(Resource.Id.line_colore);
               LinearLayout line_strumento = (LinearLayout)FindViewById(Resource.Id.line_strumento);
               line_estendi = (LinearLayout)FindViewById(Resource.Id.line_estendi);
               line_colore_icon = (LinearLayout)FindViewById(Resource.Id.line_colore_icon);
               LinearLayout line_fatto = (LinearLayout)FindViewById(Resource.Id.line_fatto);
               LinearLayout line_chiudi = (LinearLayout)FindViewById(Resource.Id.line_chiudi);

               TextView lblindietror = (TextView)FindViewById(Resource.Id.lblindietror);
               TextView lblcolore = (TextView)FindViewById(Resource.Id.lblcolore);
               TextView lblstrum = (TextView)FindViewById(Resource.Id.lblstrum);
               TextView lblestendi = (TextView)FindViewById(Resource.Id.lblestendi);
               TextView lblfatto = (TextView)FindViewById(Resource.Id.lblfatto);
               TextView lblindietro = (TextView)FindViewById(Resource.Id.lblindietro);
               TextView lblchiudi = (TextView)FindViewById(Resource.Id.lblchiudi);
               ImageView imgindietro = (ImageView)FindViewById(Resource.Id.imgindietro);
               ImageView imgindietror = (ImageView)FindViewById(Resource.Id.imgindietror);
               ImageView imgestendi = (ImageView)FindViewById(Resource.Id.imgestendi);
               ImageView imgfatto = (ImageView)FindViewById(Resource.Id.imgfatto);
               ImageView imgstrumento = (ImageView)FindViewById(Resource.Id.imgstrumento);
               ImageView imgchiudi = (ImageView)FindViewById(Resource.Id.imgchiudi);

               // Header takes 12% and body 88% of screen height: on an 800 px tall screen the
               // header is 96 px and the body 704 px.
               head.LayoutParameters.Width = Base.DialogUtils.dm.WidthPixels;
               head.LayoutParameters.Height = (int)(Base.DialogUtils.dm.HeightPixels * 0.12);
               line_body.LayoutParameters.Height = (int)(Base.DialogUtils.dm.HeightPixels * 0.88);
               line_body.LayoutParameters.Width = Base.DialogUtils.dm.WidthPixels;

               //button stretto
               line_colore.LayoutParameters.Width = (int)(dm.WidthPixels * 0.0625);
               // Header buttons get 6.25% of screen width each, for example 80 px on a 1280 px
               // wide screen.
               line_indietror.LayoutParameters.Width = (int)(dm.WidthPixels * 0.0625);
               line_colore.LayoutParameters.Width = (int)(dm.WidthPixels * 0.0625);
               line_estendi.LayoutParameters.Width = (int)(dm.WidthPixels * 0.0625);
               line_fatto.LayoutParameters.Width = (int)(dm.WidthPixels * 0.0625);
               line_indietro.LayoutParameters.Width = (int)(dm.WidthPixels * 0.0625);
               line_chiudi.LayoutParameters.Width = (int)(dm.WidthPixels * 0.0625);

               //button alti
               line_strumento.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
               line_colore.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
               // Header button heights wrap their content; the icons below fix that content at
               // half the header height.
               line_indietror.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
               line_estendi.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
               line_fatto.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
               line_indietro.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
               line_chiudi.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;

               //IMG/LBL Buttons
               imgindietro.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
               // Icons are half the header height: 96 px header gives 48 px icons.
               imgindietror.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
               imgestendi.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
               imgfatto.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
               imgchiudi.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);

               imgestendi.LayoutParameters.Width = ViewGroup.LayoutParams.WrapContent;

               // Colour swatch is a square half the header height, black to match the initial
               // currentColor.
               line_colore_icon.LayoutParameters.Width = (int)(head.LayoutParameters.Height * 0.5);
               line_colore_icon.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
               line_colore_icon.SetBackgroundColor(Color.Black);

               // Current-tool icon is a square of the same size; tool handlers replace its
               // background drawable.
               imgstrumento.LayoutParameters.Width = (int)(head.LayoutParameters.Height * 0.5);
               imgstrumento.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);

               //logo
               line_logo.LayoutParameters.Width = (int)(dm.WidthPixels * 0.16);
               #endregion

               // Label font sizes are derived from screen width through InitializeHeadFont.
               InitializeHeadFont(lblchiudi, dm.WidthPixels);
               InitializeHeadFont(lblcolore, dm.WidthPixels);
               InitializeHeadFont(lblstrum, dm.WidthPixels);
               InitializeHeadFont(lblestendi, dm.WidthPixels);
               InitializeHeadFont(lblfatto, dm.WidthPixels);
               InitializeHeadFont(lblindietro, dm.WidthPixels);
               InitializeHeadFont(lblindietror, dm.WidthPixels);

               strumenti = (LinearLayout)FindViewById(Resource.Id.strumenti);
               matita = (Button)FindViewById(Resource.Id.MATITA);
               linea = (Button)FindViewById(Resource.Id.LINEA);
               rettangolo = (Button)FindViewById(Resource.Id.RETTANGOLO);
               ovale = (Button)FindViewById(Resource.Id.OVALE);
               contagocce = (Button)FindViewById(Resource.Id.CONTAGOCCE);
               riempi = (Button)FindViewById(Resource.Id.RIEMPI);
               dimensioni = (Button)FindViewById(Resource.Id.DIMENSIONI);
               colori = (Button)FindViewById(Resource.Id.COLORI);
               pulisci = (Button)FindViewById(Resource.Id.PULISCI);

               // The tool column is as tall as the body, and the nine buttons share that height.
               strumenti.LayoutParameters.Height = line_body.LayoutParameters.Height;

               // Each button gets a ninth of the column height minus 2 px using integer division:
               // 704 / 9 = 78, minus 2 gives 76.
               matita.LayoutParameters.Height = strumenti.LayoutParameters.Height / 9 - 2;
               linea.LayoutParameters.Height = strumenti.LayoutParameters.Height / 9 - 2;
               rettangolo.LayoutParameters.Height = strumenti.LayoutParameters.Height / 9 - 2;
               ovale.LayoutParameters.Height = strumenti.LayoutParameters.Height / 9 - 2;
               contagocce.LayoutParameters.Height = strumenti.LayoutParameters.Height / 9 - 2;
               riempi.LayoutParameters.Height = strumenti.LayoutParameters.Height / 9 - 2;
               dimensioni.LayoutParameters.Height = strumenti.LayoutParameters.Height / 9 - 2;
               colori.LayoutParameters.Height = strumenti.LayoutParameters.Height / 9 - 2;
               pulisci.LayoutParameters.Height = strumenti.LayoutParameters.Height / 9 - 2;

               // The column is 2 px wider than a button, and the buttons below are made square: 78
               // px column, 76 by 76 buttons.
               strumenti.LayoutParameters.Width = matita.LayoutParameters.Height + 2;

               matita.LayoutParameters.Width = matita.LayoutParameters.Height;
               linea.LayoutParameters.Width = matita.LayoutParameters.Height;
               rettangolo.LayoutParameters.Width = matita.LayoutParameters.Height;
               ovale.LayoutParameters.Width = matita.LayoutParameters.Height;
               contagocce.LayoutParameters.Width = matita.LayoutParameters.Height;
               riempi.LayoutParameters.Width = matita.LayoutParameters.Height;
               dimensioni.LayoutParameters.Width = matita.LayoutParameters.Height;
               colori.LayoutParameters.Width = matita.LayoutParameters.Height;
               pulisci.LayoutParameters.Width = matita.LayoutParameters.Height;

               // Text size is in pixels from button height; rettangolo and dimensioni use /7 and
               // contagocce /7.5, so at 76 px the sizes are 12.67, 10.86 and 10.13.
               matita.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);
               linea.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);
               rettangolo.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 7f);
               ovale.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);
               contagocce.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 7.5f);
               riempi.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);
               dimensioni.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 7f);
               colori.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);
               pulisci.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);

               LinearLayout linemyframe = (LinearLayout)FindViewById(Resource.Id.linemyframe);

               // Created with the activity as context; it is configured fully before it is added
               // to linemyframe.
               myPainter = new Painter(this);

               #region PainterSize&Position
               // -1 is MatchParent in both directions with zero margins, wrapped as LinearLayout
               // params; the branch below overwrites both dimensions.
               ViewGroup.MarginLayoutParams layoutParams = new ViewGroup.MarginLayoutParams(-1, -1);
               layoutParams.SetMargins(0, 0, 0, 0);
               LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(layoutParams);
               // Tipo 0 copies the size of GrigliaUtils.grigliaViewAttuale, so that static must
               // already hold a laid-out view; only this branch sets the background colour.
               if (tipo == 0)
               {
                    lp.Height = GrigliaUtils.grigliaViewAttuale.LayoutParameters.Height;
                    lp.Width = GrigliaUtils.grigliaViewAttuale.LayoutParameters.Width;
                    myPainter.SetBackgroundColor(new Color(backcolor));
               }
               else
               {
                    lp.Height = anoy;
                    lp.Width = anox;
               }

               myPainter.LayoutParameters = lp;
               #endregion

               // Progress dialog and parent activity are handed to the Painter before any
               // background is loaded.
               myPainter.setPd(pdfill);
               myPainter.setParent(this);
               if (cpath != null)
               {
                    // Tipo 0 uses the three-argument overload; otherwise the sw and sh of
                    // ModificaContenutiActivity.c are also passed, so that static must be set.
                    if (tipo == 0)
                         myPainter.setBkBitmap(cpath, anox, anoy);
                    else
                         myPainter.setBkBitmap(cpath, anox, anoy, ModificaContenutiActivity.c.sw, ModificaContenutiActivity.c.sh);
               }
               // The canvas enters the hierarchy only after its size, colour and background are
               // set.
               linemyframe.AddView(myPainter);


               #region BUTTONS LISTENER
               // Flips estesa and swaps icon and label: false shows estendi and vExtend, true
               // shows riduci and vResize. The closure writes the captured local, so Done later
               // reads the current value, and Invalidate redraws the Painter in the new mode.
               line_estendi.Click += (a, b) =>
               {
                    if (estesa)
                    {
                         imgestendi.SetImageResource(Resource.Drawable.estendi);
                         lblestendi.Text = Resources.GetString(Resource.String.vExtend);
                         estesa = false;
                    }
                    else
                    {
                         imgestendi.SetImageResource(Resource.Drawable.riduci);
                         lblestendi.Text = Resources.GetString(Resource.String.vResize);
                         estesa = true;
                    }
                    myPainter.estesa = estesa;
                    myPainter.Invalidate();
               };

               matita.Click += (a, b) =>
               {
                    imgstrumento.SetBackgroundResource(Resource.Drawable.Matita);
                    myPainter.currTool = 0;
                    myPainter.setStrokeType(1);
               };

               linea.Click += (a, b) =>
               {
                    imgstrumento.SetBackgroundResource(Resource.Drawable.Dim2);
                    myPainter.currTool = 0;
                    myPainter.setStrokeType(3);
               };

               rettangolo.Click += (a, b) =>
               {
                    imgstrumento.SetBackgroundResource(Resource.Drawable.Rettangolo);
                    myPainter.currTool = 0;
                    myPainter.setStrokeType(4);
               };

               ovale.Click += (a, b) =>
               {
                    imgstrumento.SetBackgroundResource(Resource.Drawable.Ovale);
                    myPainter.currTool = 0;
                    myPainter.setStrokeType(5);
               };

               // Sets stroke type 6 but leaves currTool at its previous value, as the fill handler
               // below does with type 7.
               contagocce.Click += (a, b) =>
               {
                    imgstrumento.SetBackgroundResource(Resource.Drawable.Contagocce);
                    myPainter.setStrokeType(6);
               };

               riempi.Click += (a, b) =>
               {
                    // Forces a full garbage collection whenever the fill tool is selected.
                    GC.Collect();
                    imgstrumento.SetBackgroundResource(Resource.Drawable.Riempi);
                    myPainter.setStrokeType(7);
               };

               dimensioni.Click += (a, b) =>
               {
                    // Replaces the tool column with size buttons until one of them is chosen.
                    ShowDimensioni(this);
               };

               colori.Click += (a, b) =>
               {
                    // Opens the colour popup; its callback updates the stroke colour and the
                    // swatch.
                    ShowDialogColorAlert(linemyframe);
               };


               pulisci.Click += (a, b) =>
               {
                    // Clears every stroke from the canvas.
                    myPainter.clearAllStrokes();
               };

               // The two back-arrow header buttons map to Painter undo and redo.
               line_indietro.Click += (a, b) =>
               {
                    myPainter.undo();
               };

               line_indietror.Click += (a, b) =>
               {
                    myPainter.redo();
               };

               // Post queues the save on the Painter's message queue, so it runs after this
               // handler returns and after work already queued. Tipo 0 saves Tmp/sfondo.jpg and
               // returns Estesa; other types save as the selected cell's ID plus .jpg in the same
               // folder under pathStrutture and the grid name.
               line_fatto.Click += (a, b) =>
               {
                    Intent result = new Intent();
                    string path = "";
                    myPainter.Post(() =>
                    {
                         Bitmap snapshot = myPainter.getCanvasSnapshot();
                         if (tipo == 0)
                         {
                              result.PutExtra("Estesa", estesa);                             
                              path = SaveBitmap(snapshot, GrigliaUtils.pathStrutture + "/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/", "sfondo.jpg", this);
                         }
                         else
                              path = SaveBitmap(snapshot, GrigliaUtils.pathStrutture + "/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/", GrigliaUtils.cellaSelezionata.ID + ".jpg", this);

                         // An empty path is treated as a failed save: the activity stays open, the
                         // scale returns to 1 and the canvas is redrawn. On success the caller
                         // receives PathImg with Result.Ok.
                         if (path != "")
                         {
                              result.PutExtra("PathImg", path);
                              SetResult(Result.Ok, result);
                              myPainter.DestroyDrawingCache();
                              myPainter.Invalidate();
                              OnDestroy();
                              Finish();
                         }
                         else
                         {
                              myPainter.DestroyDrawingCache();
                              myPainter.ScaleX = 1;
                              myPainter.ScaleY = 1;
                              myPainter.Invalidate();
                         }
                    });
               };

               // Finishes with Result.Canceled and no extras, discarding the drawing.
               line_chiudi.Click += (a, b) =>
               {
                    SetResult(Result.Canceled);
                    OnDestroy();
                    Finish();
               };
               #endregion


               #region AUTOCLICK
               // Resets estesa to false and clicks the toggle, which sets it back to true and
               // applies icon, label and Painter state through the same code path; this must
               // follow the handler registration above.
               if (estesa)
               {
                    estesa = false;
                    line_estendi.CallOnClick();
               }
               #endregion
          }

          /// <summary>
          /// Replaces the nine tool buttons in strumenti with six size buttons, labelled 1 to 6,
          /// that are created anew on each call. Each size button calls setStrokeSize with its
          /// number and 1, then restores the tool buttons in the order listed.
          /// </summary>
          private void ShowDimensioni(Context ctx)
          {
               Button dim1 = new Button(ctx);
               Button dim2 = new Button(ctx);
               Button dim3 = new Button(ctx);
               Button dim4 = new Button(ctx);
               Button dim5 = new Button(ctx);
               Button dim6 = new Button(ctx);

               // Size buttons copy the dimensioni button's width and height, so they fill the
               // column like the tools.
               dim1.LayoutParameters = new LinearLayout.LayoutParams(dimensioni.LayoutParameters.Width, dimensioni.LayoutParameters.Height);
               dim2.LayoutParameters = new LinearLayout.LayoutParams(dimensioni.LayoutParameters.Width, dimensioni.LayoutParameters.Height);
               dim3.LayoutParameters = new LinearLayout.LayoutParams(dimensioni.LayoutParameters.Width, dimensioni.LayoutParameters.Height);
               dim4.LayoutParameters = new LinearLayout.LayoutParams(dimensioni.LayoutParameters.Width, dimensioni.LayoutParameters.Height);
               dim5.LayoutParameters = new LinearLayout.LayoutParams(dimensioni.LayoutParameters.Width, dimensioni.LayoutParameters.Height);
               dim6.LayoutParameters = new LinearLayout.LayoutParams(dimensioni.LayoutParameters.Width, dimensioni.LayoutParameters.Height);

               dim1.SetBackgroundResource(Resource.Drawable.Dim1);
               dim2.SetBackgroundResource(Resource.Drawable.Dim2);
               dim3.SetBackgroundResource(Resource.Drawable.Dim3);
               dim4.SetBackgroundResource(Resource.Drawable.Dim4);
               dim5.SetBackgroundResource(Resource.Drawable.Dim5);
               dim6.SetBackgroundResource(Resource.Drawable.Dim6);

               dim1.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
               dim2.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
               dim3.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
               dim4.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
               dim5.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
               dim6.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;

               dim1.Text = "1";
               dim2.Text = "2";
               dim3.Text = "3";
               dim4.Text = "4";
               dim5.Text = "5";
               dim6.Text = "6";

               dim1.SetTextColor(Color.White);
               dim2.SetTextColor(Color.White);
               dim3.SetTextColor(Color.White);
               dim4.SetTextColor(Color.White);
               dim5.SetTextColor(Color.White);
               dim6.SetTextColor(Color.White);

               // Text size follows the pencil button height over 6, the same as most tool labels.
               dim1.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);
               dim2.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);
               dim3.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);
               dim4.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);
               dim5.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);
               dim6.SetTextSize(ComplexUnitType.Px, matita.LayoutParameters.Height / 6f);

               // Removing the tool buttons only detaches them; the fields keep them so the size
               // handlers can add them back.
               strumenti.RemoveAllViews();
               strumenti.AddView(dim1);
               strumenti.AddView(dim2);
               strumenti.AddView(dim3);
               strumenti.AddView(dim4);
               strumenti.AddView(dim5);
               strumenti.AddView(dim6);

               // The second setStrokeSize argument is 1 for all six sizes; only the first argument
               // changes.
               dim1.Click += (a, b) =>
               {
                    myPainter.setStrokeSize(1, 1);
                    strumenti.RemoveAllViews();
                    strumenti.AddView(matita);
                    strumenti.AddView(linea);
                    strumenti.AddView(rettangolo);
                    strumenti.AddView(ovale);
                    strumenti.AddView(contagocce);
                    strumenti.AddView(riempi);
                    strumenti.AddView(dimensioni);
                    strumenti.AddView(colori);
                    strumenti.AddView(pulisci);
               };

               dim2.Click += (a, b) =>
               {
                    myPainter.setStrokeSize(2, 1);
                    strumenti.RemoveAllViews();
                    strumenti.AddView(matita);
                    strumenti.AddView(linea);
                    strumenti.AddView(rettangolo);
                    strumenti.AddView(ovale);
                    strumenti.AddView(contagocce);
                    strumenti.AddView(riempi);
                    strumenti.AddView(dimensioni);
                    strumenti.AddView(colori);
                    strumenti.AddView(pulisci);
               };

               dim3.Click += (a, b) =>
               {
                    myPainter.setStrokeSize(3, 1);
                    strumenti.RemoveAllViews();
                    strumenti.AddView(matita);
                    strumenti.AddView(linea);
                    strumenti.AddView(rettangolo);
                    strumenti.AddView(ovale);
                    strumenti.AddView(contagocce);
                    strumenti.AddView(riempi);
                    strumenti.AddView(dimensioni);
                    strumenti.AddView(colori);
                    strumenti.AddView(pulisci);
               };

               dim4.Click += (a, b) =>
               {
                    myPainter.setStrokeSize(4, 1);
                    strumenti.RemoveAllViews();
                    strumenti.AddView(matita);
                    strumenti.AddView(linea);
                    strumenti.AddView(rettangolo);
                    strumenti.AddView(ovale);
                    strumenti.AddView(contagocce);
                    strumenti.AddView(riempi);
                    strumenti.AddView(dimensioni);
                    strumenti.AddView(colori);
                    strumenti.AddView(pulisci);
               };

               dim5.Click += (a, b) =>
               {
                    myPainter.setStrokeSize(5, 1);
                    strumenti.RemoveAllViews();
                    strumenti.AddView(matita);
                    strumenti.AddView(linea);
                    strumenti.AddView(rettangolo);
                    strumenti.AddView(ovale);
                    strumenti.AddView(contagocce);
                    strumenti.AddView(riempi);
                    strumenti.AddView(dimensioni);
                    strumenti.AddView(colori);
                    strumenti.AddView(pulisci);
               };

               dim6.Click += (a, b) =>
               {
                    myPainter.setStrokeSize(6, 1);
                    strumenti.RemoveAllViews();
                    strumenti.AddView(matita);
                    strumenti.AddView(linea);
                    strumenti.AddView(rettangolo);
                    strumenti.AddView(ovale);
                    strumenti.AddView(contagocce);
                    strumenti.AddView(riempi);
                    strumenti.AddView(dimensioni);
                    strumenti.AddView(colori);
                    strumenti.AddView(pulisci);
               };
          }

          /// <summary>
          /// The popup starts from currentColor; its callback stores the new colour, sends it to
          /// the Painter and repaints the header swatch.
          /// </summary>
          private void ShowDialogColorAlert(LinearLayout frame)
          {
               ColorPopup s = new ColorPopup(this, currentColor, (color) =>
               {
                    currentColor = color;
                    myPainter.setStrokeColor(color);
                    line_colore_icon.SetBackgroundColor(color);
               }, false);

               // The colour changes only when the popup invokes the callback above.
               s.Show();
          }
     }
}
